using System.Collections;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Игровой сервис: включает Play Games, пишет игровые события в лог.
/// </summary>
public class GameCenterController : MonoBehaviour
{
    private void Awake()
    {
        PlayGamesPlatform.Activate();
    }

    public static void ReportEvent(string name, Hashtable data)
    {
        Debug.Log("Event " + name + ": " + string.Join(", ", data.Cast<DictionaryEntry>().Select(e => e.Key + "=" + e.Value)));
    }

    /// <summary>
    /// Игрок вышел из аккаунта: запоминается до следующего запуска.
    /// </summary>
    public static void RegisterNoAccAction()
    {
        PlayerPrefs.SetInt("no_acc", 1);
    }
}
