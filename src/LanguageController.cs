/*
 * Chooses and applies the UI language at startup and exposes the supported languages to other
 * code. Awake restores the code stored under the Language PlayerPrefs key, or infers a language
 * from the system language and PreciseLocale. It falls back to English when nothing matches or an
 * exception is thrown. GetSupportedLanguages builds and caches a list from LanguageManager, sorted
 * by display name. SetLanguage applies a culture, picks its font entry and saves its code.
 * RealEnglishName gives a few cultures shorter names, which are then used for sorting, matching
 * and flag sprites.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageController : MonoBehaviour
{
    /// <summary>
    /// Maps SmartCultureInfo.englishName to the name returned by RealEnglishName; flag sprites and
    /// name matching use these shorter names.
    /// </summary>
    public static Dictionary<string, string> specificNamesDictionary = new Dictionary<string, string>(){
        {"German (Germany)", "German"},
        {"Chinese (China)", "Chinese"},
        {"Spanish (Mexico)", "Mexico"},
        {"Portuguese (Brazil)", "Brazilian"},
        {"Italian (Italy)", "Italy"}
    };

    public static LanguageController instance;
    public List<LanguageFontEntry> specificFonts;
    /// <summary>
    /// Cache filled by the first GetSupportedLanguages call and shared by every caller.
    /// </summary>
    static List<SmartCultureInfo> languagesSupported;
    /// <summary>
    /// Maps a position in the sorted list to the position in LanguageManager's unsorted list, e.g.
    /// a culture that was third there and is first after sorting gives key 0 the value 2.
    /// </summary>
    static Dictionary<int, int> realLanguagesInPanelbyIndex;
    public List<Sprite> languageSprites;
    public LanguageManager languageManager;
    public static LanguageFontEntry CurrentSpecificFont;
    public static int CurrentSpecificFontSize = 0;

    void Awake()
    {
        // instance must be set before any SetLanguage call, because the static SetLanguage reads
        // it.
        instance = this;
        languageManager = gameObject.AddComponent<LanguageManager>();
        if (PlayerPrefs.HasKey("Language"))
        {
            string code = PlayerPrefs.GetString("Language");
            // These two regional codes are reduced to bare language codes before lookup.
            if (code == "hy-AM") code = "hy";
            if (code == "et-EE") code = "et";
            try
            {
                var langInfo = GetSupportedLanguages().FirstOrDefault((info) => info.languageCode == code);
                if (langInfo == null)
                {
                    SetEnglish();
                }
                else
                {
                    SetLanguage(langInfo);
                }
            }
            catch (System.Exception)
            {
                SetEnglish();
            }
        }
        else
        {
            try
            {
                // Every Chinese system variant selects the zh-CHS culture.
                if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
                {
                    SetLanguage(GetSupportedLanguages().FirstOrDefault((info) => info.languageCode == "zh-CHS"));
                }
                else
                {
                    string setLangName = languageManager.GetSystemLanguageEnglishName();
                    if (!string.IsNullOrEmpty(setLangName))
                    {
                        // When the system name is Unknown, PreciseLocale's code is tried directly;
                        // if it does not match, the Chinese-or-English check below runs.
                        if (setLangName == "Unknown")
                        {
                            var langInfo = GetSupportedLanguages().FirstOrDefault((info) => info.languageCode == PreciseLocale.GetLanguage());
                            if (langInfo != null)
                            {
                                SetLanguage(langInfo);
                                return;
                            }
                        }
                        else
                        {
                            // A named system language is matched by display name; if nothing
                            // matches, SetLanguage gets null and throws at language.languageCode,
                            // and the catch sets English.
                            var currentLanguageInfo = GetSupportedLanguages().FirstOrDefault((info) => info.RealEnglishName() == setLangName);
                            SetLanguage(currentLanguageInfo);
                            return;
                        }
                    }
                    string currLang = PreciseLocale.GetLanguage();
                    if (currLang.Contains("zh") || currLang.Contains("chi") || currLang.Contains("zho"))
                    {
                        SetLanguage(GetSupportedLanguages().FirstOrDefault((info) => info.languageCode == "zh-CHS"));
                    }
                    else
                    {
                        SetEnglish();
                    }
                }
            }
            catch (System.Exception)
            {
                SetEnglish();
            }
        }
    }

    public static List<SmartCultureInfo> GetSupportedLanguages()
    {
        // A non-empty cache is returned as is; an empty cache is rebuilt on each call.
        if (languagesSupported != null && languagesSupported.Any())
            return languagesSupported;

        languagesSupported = new List<SmartCultureInfo>();
        
        List<SmartCultureInfo> languages = LanguageManager.Instance.GetSupportedLanguages();
        languages = languages.Where(info => info.languageCode != "fa").ToList();
        // Remembers each culture's original index so the mapping can be built after sorting.
        Dictionary<SmartCultureInfo, int> cache = new Dictionary<SmartCultureInfo, int>();
        realLanguagesInPanelbyIndex = new Dictionary<int, int>();
        for (int i = 0; i < languages.Count; i++)
        {
            cache.Add(languages[i], i);
            languagesSupported.Add(languages[i]);

        }
        // Sorting by RealEnglishName makes indices agree with GetLanguages and SetLanguage(int).
        languagesSupported.Sort((info, cultureInfo) => info.RealEnglishName().CompareTo(cultureInfo.RealEnglishName()));
        for (int i = 0; i < languagesSupported.Count; i++)
        {
            realLanguagesInPanelbyIndex.Add(i, cache[languagesSupported[i]]);
        }
        return languagesSupported;
    }

    /// <summary>
    /// Ensures the cache exists and returns the index unchanged, since callers already use sorted
    /// positions.
    /// </summary>
    public static int GetLanguageIndex(int index)
    {
        if (languagesSupported == null || !languagesSupported.Any())
        {
            GetSupportedLanguages();
        }

        return index;
    }

    public string[] GetLanguages()
    {
        string[] result = new string[GetSupportedLanguages().Count];
        int i = 0;

        foreach (var item in GetSupportedLanguages())
        {
            result[i] = item.RealEnglishName();
            i++;
        }

        return result;
    }

    public int GetIndexOfCurrentLanguage()
    {
        // Returns -1 when the loaded culture is not found in the sorted list.
        return GetSupportedLanguages().IndexOf(languageManager.CurrentlyLoadedCulture);
    }
    
    public void SetEnglish()
    {
        Debug.LogError("Set english");
        // If no culture is named English, the null result makes SetLanguage throw.
        var langInfo = GetSupportedLanguages().FirstOrDefault((info) => info.RealEnglishName() == "English");
        SetLanguage(langInfo);
        PlayerPrefs.SetString("Language", langInfo.languageCode);
    }

    public static void SetLanguage(int i)
    {
        var info = GetSupportedLanguages()[i];
        SetLanguage(info);
    }

    public static void SetLanguage(SmartCultureInfo language)
    {

        // Stores the matching font entry, or null when none exists, before switching the culture
        // and saving its code for the next Awake.
        CurrentSpecificFont = instance.GetSpecificFontLanguage(language);
        instance.languageManager.ChangeLanguage(language);
        PlayerPrefs.SetString("Language", language.languageCode);
    }

    public Sprite GetFlag(string s)
    {
        // Sprites must be named like the RealEnglishName values, e.g. Mexico or Brazilian; returns
        // null when no sprite matches.
        return languageSprites.FirstOrDefault(sprite => sprite.name == s);
    }

    public Sprite GetFlag(SmartCultureInfo info)
    {
        return GetFlag(info.RealEnglishName());
    }

    public LanguageFontEntry GetSpecificFontLanguage(SmartCultureInfo lan)
    {
        if (specificFonts == null) return null;
        return specificFonts.FirstOrDefault(fontEntry => fontEntry.code == lan.languageCode);
    }

    public static bool IsRTLLanguage()
    {
        return LanguageManager.Instance.CurrentlyLoadedCulture.isRightToLeft;
    }
}

[System.Serializable]
public class LanguageFontEntry
{
    /// <summary>
    /// Compared with SmartCultureInfo.languageCode to select this entry.
    /// </summary>
    public string code;
    public Font font;
    public bool replaceNumericValues;
    public int differenceWithDefault;
}

public static class LanguageExcensions {

    /// <summary>
    /// Returns the short name when one is mapped, else englishName, e.g. Spanish (Mexico) gives
    /// Mexico and French gives French.
    /// </summary>
    public static string RealEnglishName(this SmartCultureInfo info)
    {
        if (LanguageController.specificNamesDictionary.ContainsKey(info.englishName))
        {
            return LanguageController.specificNamesDictionary[info.englishName];
        }
        return info.englishName;
    }
}
