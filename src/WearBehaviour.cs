using UnityEngine;

/// <summary>
/// Одежда собаки.
/// </summary>
public class WearBehaviour : AbstractItem
{
    public Sprite icon;

    /// <summary>
    /// Бафф, который даёт одежда.
    /// </summary>
    public BuffType buff;

    /// <summary>
    /// Куплена.
    /// </summary>
    public bool sold;

    /// <summary>
    /// Надета.
    /// </summary>
    public bool putOn;
}
