// Small replacement for PreciseLocale (the device's precise locale): the current UI culture's language.
using System.Globalization;

/// <summary>The device's language code.</summary>
public static class PreciseLocale
{
    /// <summary>When set (tests), GetLanguage returns it.</summary>
    public static string language;

    /// <summary>Two-letter code of CultureInfo.CurrentUICulture, e.g. "en".</summary>
    public static string GetLanguage()
    {
        return language ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}
