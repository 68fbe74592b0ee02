using UnityEngine;

/// <summary>
/// Стикер у будки (кнопка сна, таймер, реклама, безлимит).
/// </summary>
public class KennelSticker : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
