// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): kept in PlayerPrefs.txt under Application.persistentDataPath, written on each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Small saved settings.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, object>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        var v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : v;
                    }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        /// <summary>
        /// Every Set rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Values)
                lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                          + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Forgets the loaded values; the next call reads the file again.</summary>
        internal static void Reload() => values = null;
    }
}
