using UnityEngine;

/// <summary>
/// Предмет на уровне.
/// </summary>
public class ItemBehaviour : MonoBehaviour
{
    /// <summary>
    /// Спрайт предмета.
    /// </summary>
    public SpriteRenderer SpriteRenderer;

    /// <summary>
    /// Состояние (спрятан, найден).
    /// </summary>
    public StatesItemBehaviour state;
}
