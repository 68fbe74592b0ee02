using UnityEngine;

/// <summary>
/// Панель предметов.
/// </summary>
public class ItemPanelController : MonoBehaviour
{
    /// <summary>
    /// Пока true, окна покупок и сон с кнопки не открываются.
    /// </summary>
    public static bool blockAnything;
}
