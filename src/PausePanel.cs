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

    /// <summary>
    /// Экран загрузки и экран деда останавливают время; после них оно идёт снова, если его не
    /// держит окно.
    /// </summary>
    [ExEvent.ExEventHandler(typeof(ApplicationEvents.OnFinishLoad))]
    [ExEvent.ExEventHandler(typeof(IngameTutorialEvents.OnCloseGFScreen))]
    public void RestoreTime(ExEvent.GameEvent e)
    {
        if (SpeedRaiseUp)
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Окно, закрытое паузой приложения, не вернёт время само; после паузы оно идёт снова, если
    /// его не держат окно или загрузка.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause && !LoadingScreen.IS_LOADING_NOW)
        {
            RestoreTime(null);
        }
    }

    public static void OpenMoreGames()
    {
        Application.OpenURL(MORE_GAMES_URL);
    }
}
