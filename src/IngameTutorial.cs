/*
 * Saves each tutorial type as finished in PlayerPrefs when a FinishTutorial event arrives. Reading
 * it back returns NOT_STARTED if nothing is stored.
 */
using UnityEngine;

/// <summary>
/// Обучение на уровне: пройденные типы хранятся в PlayerPrefs.
/// </summary>
public class IngameTutorial : Singleton<IngameTutorial>
{
    public enum IngameTutorialTypes
    {
        DIG,
        SLEEP,
        KEYS
    }

    public IngameTutorial()
    {
        Instance = this;
    }

    [ExEvent.ExEventHandler(typeof(IngameTutorialEvents.FinishTutorial), false)]
    private void OnFinishTutorial(IngameTutorialEvents.FinishTutorial e)
    {
        PlayerPrefs.SetInt(Key(e.type), (int)IngameTutorialState.FINISHED);
    }

    public static IngameTutorialState GetState(IngameTutorialTypes type)
    {
        return (IngameTutorialState)PlayerPrefs.GetInt(Key(type), (int)IngameTutorialState.NOT_STARTED);
    }

    /// <summary>
    /// The key is built from the enum member name, for example "ingame_tutorial_DIG", so renaming a
    /// member loses its saved state.
    /// </summary>
    private static string Key(IngameTutorialTypes type)
    {
        return "ingame_tutorial_" + type;
    }
}
