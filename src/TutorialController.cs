using UnityEngine;

/// <summary>
/// Обучение на первой локации: подсказка «поспи», пока собака ни разу не засыпала.
/// </summary>
public class TutorialController : MonoBehaviour
{
    private const string SLEEP_KEY = "tutorial_sleep";

    public static TutorialController instance;

    public GameObject sleepHint;

    public TutorialController()
    {
        instance = this;
    }

    /// <summary>
    /// Собака заснула: шаг сна пройден.
    /// </summary>
    public static void OnStartSleep()
    {
        PlayerPrefs.SetInt(SLEEP_KEY, 1);
        if (instance != null)
        {
            instance.CheckOtherTutorials();
        }
    }

    /// <summary>
    /// Подсказка сна видна, пока идёт обучение и шаг сна не пройден.
    /// </summary>
    public void CheckOtherTutorials()
    {
        sleepHint.SetActive(LevelController.ISTutorialStarted() && !PlayerPrefs.HasKey(SLEEP_KEY));
    }
}
