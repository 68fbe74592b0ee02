using UnityEngine;

/// <summary>
/// Старые логи.
/// </summary>
public static class Log
{
    /// <summary>
    /// Информационный.
    /// Не рекомендуется к использованию.
    /// </summary>
    public static void Info(object sender, string message)
    {
        // Only the sender's name is computed. Nothing is written to any log.
        string senderName = sender != null ? sender.GetType().Name : "none";
    }

    /// <summary>
    /// Не рекомендуется к использованию.
    /// </summary>
    public static void Warning(object sender, string message)
    {
        // As in Info, nothing is written.
        string senderName = sender != null ? sender.GetType().Name : "none";
    }

    /// <summary>
    /// Не рекомендуется к использованию.
    /// </summary>
    public static void Error(object sender, string message)
    {
        // As in Info, nothing is written.
        string senderName = sender != null ? sender.GetType().Name : "none";
    }
}
