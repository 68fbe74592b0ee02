using UnityEngine;

/// <summary>
/// Благодарность за помощь разработчикам.
/// </summary>
public class HelpDevAwardAlert : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
