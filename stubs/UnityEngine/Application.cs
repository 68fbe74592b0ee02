// Stand-in for the Unity engine (UnityEngine.Application): flags the host reads (quitRequested, openedUrl) and settable device facts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The running application.</summary>
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static string dataPath;

        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage { get; set; } = MachineLanguage();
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

        /// <summary>The language of CultureInfo.CurrentUICulture by its English name ("Chinese (Simplified)" → ChineseSimplified), else Unknown; the invariant culture (LANG=C) is English.</summary>
        static SystemLanguage MachineLanguage()
        {
            var culture = CultureInfo.CurrentUICulture;
            var name = culture.Name == "" ? "English" : new string((culture.IsNeutralCulture ? culture : culture.Parent).EnglishName.Where(char.IsLetter).ToArray());
            return Enum.TryParse(name, out SystemLanguage language) ? language : SystemLanguage.Unknown;
        }

        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedUrl = url;

        internal static void RaiseLog(string text, string stack, LogType type) => logMessageReceived?.Invoke(text, stack, type);

        internal static void Reset()
        {
            quitRequested = false;
            systemLanguage = MachineLanguage();
            openedUrl = null;
        }
    }
}
