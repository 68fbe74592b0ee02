// Stand-in for the Unity engine (UnityEngine.Application): flags the host reads (quitRequested, openedUrl) and settable device facts.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>The running application.</summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static string dataPath;

        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool quitRequested { get; set; }
        public static string openedUrl { get; set; }

        /// <summary>Folder for saved data: settable, else env UNITY_PERSISTENT_DATA_PATH, else PersistentData beside the program.</summary>
        public static string persistentDataPath
        {
            get
            {
                var p = dataPath ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(p);
                return p;
            }
            set => dataPath = value;
        }

        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedUrl = url;

        internal static void RaiseLog(string text, string stack, LogType type) => logMessageReceived?.Invoke(text, stack, type);

        internal static void Reset()
        {
            quitRequested = false;
            systemLanguage = SystemLanguage.English;
            openedUrl = null;
        }
    }
}
