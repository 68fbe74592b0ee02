using UnityEngine;

/// <summary>
/// Кнопка покупки энергии во время сна.
/// </summary>
public class SleepEnergyBuyButton : MonoBehaviour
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
