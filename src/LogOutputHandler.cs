using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// Контроллер вывода логов.
/// </summary>
public class LogOutputHandler : MonoBehaviour
{
    public static LogOutputHandler instance;

    /// <summary>
    /// Могут ли быть выведены логи.
    /// </summary>
    private bool canLog = true;

    private void Awake()
    {
        instance = this;
        // Every Unity log message is routed to HandleLog, which has an empty body.
        Application.logMessageReceived += HandleLog;
    }

    private void OnDestroy()
    {
        Application.logMessageReceived -= HandleLog;
    }

    private string level = string.Empty;


    /// <summary>
    /// Обработка сообщения лога.
    /// </summary>
    public void HandleLog(string logString, string stackTrace, LogType type)
    {
    }

    /// <summary>
    /// Вывод сообщения в лог.
    /// </summary>
    public static void HandleLog(string logString, LogType type = LogType.Exception)
    {
        // Debug.Log itself raises logMessageReceived, so HandleLog is reached twice for one
        // message.
        Debug.Log(logString);
        if (instance != null)
            instance.HandleLog(logString, string.Empty, type);
    }

    /// <summary>
    /// Сброс накопленного сообщения.
    /// </summary>
    public static void SendMessage()
    {
        // The stored message is cleared only while a handler instance exists.
        if (instance != null)
        {
            message = string.Empty;
        }
    }

    private static string message = string.Empty;

    /// <summary>
    /// Добавление к следующему сообщению.
    /// </summary>
    public static void AddToNextMessage(string logstring)
    {
    }
}
