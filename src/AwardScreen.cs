using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Экран награды: значок и количество.
/// </summary>
public class AwardScreen : MonoBehaviour
{
    public Image icon;

    public Text countText;

    public void Show(Sprite sprite, int count)
    {
        icon.sprite = sprite;
        countText.text = count.ToString();
        gameObject.SetActive(true);
    }
}
