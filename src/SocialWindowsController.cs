using UnityEngine;

/// <summary>
/// Социальные окна; флаги говорят, что игрок ушёл в Facebook или другую соцсеть.
/// </summary>
public class SocialWindowsController : MonoBehaviour
{
    public static SocialWindowsController instance;

    /// <summary>
    /// Открыто окно Facebook.
    /// </summary>
    public static bool IS_FB_OPENED;

    /// <summary>
    /// Идёт вход или публикация в соцсети.
    /// </summary>
    public bool IS_SOCIAL_OPENED;

    public GameObject shareSuccessWindow;

    public GameObject inviteSuccessWindow;

    public SocialWindowsController()
    {
        instance = this;
    }

    /// <summary>
    /// Окно успеха: после приглашения или после публикации.
    /// </summary>
    public void WindowSuccess(bool invite)
    {
        (invite ? inviteSuccessWindow : shareSuccessWindow).SetActive(true);
    }
}
