using UnityEngine;

/// <summary>
/// Старое обучение: состояния типов хранятся в PlayerPrefs; видна подсказка первого
/// непройденного обучения.
/// </summary>
public class OldIngameTutorial : MonoBehaviour
{
    public static OldIngameTutorial instance;

    /// <summary>
    /// Подсказки по типам обучения (индекс — значение OldIngameTutorialTypes).
    /// </summary>
    public GameObject[] hints = new GameObject[0];

    public OldIngameTutorial()
    {
        instance = this;
    }

    private void Start()
    {
        CheckOtherTutorials();
    }

    /// <summary>
    /// Отмечает обучение пройденным; true, если оно ещё не было пройдено.
    /// </summary>
    public static bool FinishTutorial(OldIngameTutorialTypes type)
    {
        if (GetKey(type) == IngameTutorialState.FINISHED)
        {
            return false;
        }
        PlayerPrefs.SetInt(Key(type), (int)IngameTutorialState.FINISHED);
        if (instance != null)
        {
            instance.CheckOtherTutorials();
        }
        return true;
    }

    public static IngameTutorialState GetKey(OldIngameTutorialTypes type)
    {
        return (IngameTutorialState)PlayerPrefs.GetInt(Key(type), (int)IngameTutorialState.NOT_STARTED);
    }

    private static string Key(OldIngameTutorialTypes type)
    {
        return "old_tutorial_" + type;
    }

    /// <summary>
    /// Показывает подсказку первого непройденного обучения, остальные прячет.
    /// </summary>
    public void CheckOtherTutorials()
    {
        bool shown = false;
        for (int i = 0; i < hints.Length; i++)
        {
            bool show = !shown && GetKey((OldIngameTutorialTypes)i) != IngameTutorialState.FINISHED;
            hints[i].SetActive(show);
            shown |= show;
        }
    }
}
