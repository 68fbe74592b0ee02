using UnityEngine;

/// <summary>
/// Комикс в окне комиксов.
/// </summary>
public class ComicsWindowsElement : MonoBehaviour
{
    /// <summary>
    /// Комикс открыт.
    /// </summary>
    public bool available;

    /// <summary>
    /// Замок, скрываемый при открытии.
    /// </summary>
    public GameObject lockIcon;

    /// <summary>
    /// Делает комикс доступным.
    /// </summary>
    public void SetEnableState()
    {
        available = true;
        lockIcon.SetActive(false);
    }
}
