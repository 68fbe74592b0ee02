using System;

/// <summary>
/// Золото как товар.
/// </summary>
[Serializable]
public class GoldItem
{
    /// <summary>
    /// Предмет, который получает игрок.
    /// </summary>
    public AbstractItem useableItem;
}
