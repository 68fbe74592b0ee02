// Small replacement for SmartLocalization (SmartLocalization.LanguageManager): reads Resources/Localization (languages.txt, <code>.txt).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SmartLocalization
{
    /// <summary>
    /// Loads the texts of the chosen language. Data: languages.txt with lines "code;English name;rtl(0/1)",
    /// and one "code.txt" a language with lines "key = text".
    /// </summary>
    public class LanguageManager : MonoBehaviour
    {
        public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

        static readonly string dataPath = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization");
        static List<SmartCultureInfo> languages;
        static LanguageManager instance;
        Dictionary<string, string> texts;
        SmartCultureInfo culture;

        public LanguageManager()
        {
            instance = this;
        }

        /// <summary>Raised after ChangeLanguage has loaded the new texts.</summary>
        public event ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>The live manager; a new GameObject gets one when none is alive.</summary>
        public static LanguageManager Instance
        {
            get
            {
                if (!instance)
                {
                    var go = new GameObject("LanguageManager");
                    DontDestroyOnLoad(go);
                    go.AddComponent<LanguageManager>();
                }
                return instance;
            }
        }

        public static bool HasInstance => instance;

        /// <summary>The loaded language; as in the library, English until one is chosen.</summary>
        public SmartCultureInfo CurrentlyLoadedCulture
        {
            get
            {
                if (culture == null) Load(GetSupportedLanguages().Find(l => l.languageCode == "en"));
                return culture;
            }
        }

        /// <summary>The languages of languages.txt; the same objects on every call.</summary>
        public List<SmartCultureInfo> GetSupportedLanguages()
        {
            if (languages == null)
            {
                languages = new List<SmartCultureInfo>();
                foreach (var line in File.ReadAllLines(Path.Combine(dataPath, "languages.txt")))
                {
                    var p = line.Split(';');
                    if (p.Length == 3) languages.Add(new SmartCultureInfo(p[0].Trim(), p[1].Trim(), p[2].Trim() == "1"));
                }
            }
            return languages;
        }

        /// <summary>Loads the language's texts and raises OnChangeLanguage; null throws.</summary>
        public void ChangeLanguage(SmartCultureInfo cultureInfo)
        {
            if (cultureInfo == null) throw new ArgumentNullException(nameof(cultureInfo));
            Load(cultureInfo);
            OnChangeLanguage?.Invoke(this);
        }

        void Load(SmartCultureInfo cultureInfo)
        {
            var loaded = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(Path.Combine(dataPath, cultureInfo.languageCode + ".txt")))
            {
                int i = line.IndexOf('=');
                if (i > 0) loaded[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            texts = loaded;
            culture = cultureInfo;
        }

        /// <summary>The key's text in the current language, null when missing.</summary>
        public string GetTextValue(string key)
        {
            return key != null && CurrentlyLoadedCulture != null && texts.TryGetValue(key, out var text) ? text : null;
        }

        /// <summary>The device language's English name: the name of Application.systemLanguage.</summary>
        public string GetSystemLanguageEnglishName()
        {
            return Application.systemLanguage.ToString();
        }
    }
}
