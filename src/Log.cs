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
        // Nothing is written to any log.
    }

    /// <summary>
    /// Не рекомендуется к использованию.
    /// </summary>
    public static void Warning(object sender, string message)
    {
        // As in Info, nothing is written.
    }

    /// <summary>
    /// Не рекомендуется к использованию.
    /// </summary>
    public static void Error(object sender, string message)
    {
        // As in Info, nothing is written.
    }
}
