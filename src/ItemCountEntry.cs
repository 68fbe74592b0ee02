using System;

/// <summary>
/// Предмет и его количество.
/// </summary>
[Serializable]
public class ItemCountEntry
{
}
