using System;
using DiggyDog.Gates;
using UnityEngine;

/// <summary>
/// Данные предсозданного уровня.
/// </summary>
[Serializable]
public class PreCreatedLocationData : AbstractLocationData
{
    /// <summary>
    /// A flag with no comment, used by code that reads this data.
    /// </summary>
    public bool ingroundLocation;

    /// <summary>
    /// Шаблон генерации заставки.
    /// </summary>
    public GenerateTemplate template;

    /// <summary>
    ///  Смещение заставки по вертикали вверх.
    /// </summary>
    public int TopOffset;

    /// <summary>
    /// Список предметов на заставке.
    /// </summary>
    public ItemCountEntry[] items;
}
