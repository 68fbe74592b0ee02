using UnityEngine;

/// <summary>
/// Переход к экрану загрузки; живёт на постоянном корне контроллеров.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    public static SceneChanger instance;

    /// <summary>
    /// Экран загрузки (дочерний объект, сначала выключен).
    /// </summary>
    public LoadingScreen loadingScreen;

    private bool loadingStarted;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// В первый раз включает экран загрузки (его Start запустит загрузку), затем перезапускает его.
    /// </summary>
    public void GoToLoadinScene()
    {
        if (!loadingStarted)
        {
            loadingStarted = true;
            loadingScreen.gameObject.SetActive(true);
        }
        else
        {
            loadingScreen.Start();
        }
    }
}
