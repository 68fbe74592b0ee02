using UnityEngine;

/// <summary>
/// Панель паузы.
/// </summary>
public class PausePanel : Singleton<PausePanel>
{
    /// <summary>
    /// Можно ли ускорять игру (окна выключают на время показа).
    /// </summary>
    public static bool SpeedRaiseUp = true;

    public const string MORE_GAMES_URL = "https://example.com/more-games";

    public GameObject pauseGO;

    public PausePanel()
    {
        Instance = this;
    }

    public static void OpenMoreGames()
    {
        Application.OpenURL(MORE_GAMES_URL);
    }
}
