// Stand-in for the Unity engine (UnityEngine.Debug): writes to the console and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>Logging.</summary>
    public static class Debug
    {
        /// <summary>
        /// Log and LogError report an empty stack trace here, whereas Unity normally supplies the
        /// caller's stack.
        /// </summary>
        public static void Log(object message) => Write(message?.ToString() ?? "Null", "", LogType.Log);
        public static void LogError(object message) => Write(message?.ToString() ?? "Null", "", LogType.Error);
        public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);

        static void Write(string text, string stack, LogType type)
        {
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text + (stack.Length > 0 ? "\n" + stack : ""));
            Application.RaiseLog(text, stack, type);
        }
    }
}
