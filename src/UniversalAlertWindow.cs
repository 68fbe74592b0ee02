using UnityEngine;

/// <summary>
/// Общее окно-предупреждение.
/// </summary>
public class UniversalAlertWindow : MonoBehaviour
{
    /// <summary>
    /// Закрывает окно сразу, без анимации.
    /// </summary>
    public void ForceDisable()
    {
        gameObject.SetActive(false);
    }
}
