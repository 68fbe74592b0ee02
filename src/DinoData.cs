using UnityEngine;

/// <summary>
/// Обстановка уровня.
/// </summary>
public class DinoData : MonoBehaviour
{
    /// <summary>
    /// Тексутры.
    /// </summary>
    public Sprite[] Dino;
    
    /// <summary>
    /// Высота предмета обстановки.
    /// </summary>
    public int Height;
    
    /// <summary>
    /// Ширина предмета обстановки.
    /// </summary>
    public int Width;

    /// <summary>
    /// Повторяемость предметов обстановки (запас).
    /// </summary>
    public IVector2 positionXRandomBorders;

    /// <summary>
    /// Повторяемость предметов обстановки (земля).
    /// </summary>
    public IVector2 positionYRandomBorders;

    /// <summary>
    /// Идентификатор сохранения.
    /// </summary>
    public int SaveID;
}
