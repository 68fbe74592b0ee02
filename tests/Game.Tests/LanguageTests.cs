/*
 * Checks how the game picks, stores and applies the interface language. Each test restarts the
 * logo scene through Start with a chosen system language, precise locale, saved code or earlier
 * save folder, then reads the loaded culture code. Other tests build the language panel and the
 * dropdown by hand, click their items, and check the caption, flags and the list that opens and
 * closes. The last two attach localized text components, switch to Arabic and back, and check the
 * text, font, size and right-to-left flag.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SmartLocalization;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// The caller evaluates keep before Reset picks a fresh folder, so passing the current
    /// Application.persistentDataPath restarts on the same save. The precise locale is set only
    /// while the logo scene starts and is cleared once SceneChanger.instance exists, so later tests
    /// don't inherit it. A null sys leaves Application.systemLanguage unset here.
    /// </summary>
    static void Start(SystemLanguage? sys = SystemLanguage.English, string locale = null, string saved = null, string keep = null)
    {
        GameRun.Reset();
        if (keep != null) Application.persistentDataPath = keep;
        if (saved != null) PlayerPrefs.SetString("Language", saved);
        if (sys != null) Application.systemLanguage = sys.Value;
        PreciseLocale.language = locale;
        SceneManager.LoadScene("Logo");
        GameRun.RunUntil(() => SceneChanger.instance != null);
        PreciseLocale.language = null;
    }

    /// <summary>
    /// The code of the culture the localization manager has loaded, such as "ru" or "zh-CHS".
    /// </summary>
    static string Code => LanguageManager.Instance.CurrentlyLoadedCulture.languageCode;

    /// <summary>
    /// First throws when code is not a supported language code, so Set accepts only codes from that
    /// list.
    /// </summary>
    static void Set(string code) => LanguageController.SetLanguage(LanguageController.GetSupportedLanguages().First(i => i.languageCode == code));

    /// <summary>
    /// Label, Flag and Template become the panel's first three children, so the tests look for the
    /// opened list at child index 3. The template starts inactive, fully transparent and with
    /// overrideSorting on, and the tests check that the opened copy differs. Its single Item row
    /// carries the element that marks a language and picks it.
    /// </summary>
    static LanguageChoisePanel Dropdown()
    {
        LanguageChoisePanel p = null;
        Engine.Build(() =>
        {
            var go = new GameObject("Choise");
            p = go.AddComponent<LanguageChoisePanel>();
            p.captionText = Scenes.Child<Text>(go, "Label");
            p.captionImage = Scenes.Child<Image>(go, "Flag");
            var t = new GameObject("Template");
            t.SetActive(false);
            t.transform.SetParent(go.transform);
            p.template = t.AddComponent<RectTransform>();
            t.AddComponent<CanvasGroup>().alpha = 0;
            t.AddComponent<Canvas>().overrideSorting = true;
            t.AddComponent<Animation>();
            var row = Scenes.Child<Toggle>(t, "Item").gameObject;
            var e = row.AddComponent<LanguageChoisePanelElement>();
            p.itemText = e.text = Scenes.Child<Text>(row, "Label");
            p.itemImage = Scenes.Child<Image>(row, "Flag");
            e.choisedIndicator = Scenes.Child<Transform>(row, "Check").gameObject;
            e.panel = p;
        });
        // Marked as hidden so that the first ClickFromButton opens the list.
        LanguageChoisePanel._hided = true;
        return p;
    }

    static TextMesh Mesh()
    {
        // Arabic gets its own font and a size 6 below the default, so the size 40 set below should
        // become 34 under "ar".
        LanguageController.instance.specificFonts = new List<LanguageFontEntry> { new LanguageFontEntry { code = "ar", font = new Font { name = "Naskh" }, differenceWithDefault = 6 } };
        var m = new GameObject("Mesh").AddComponent<LocalizedTextMesh>();
        var t = m.GetComponent<TextMesh>();
        t.fontSize = 40;
        t.font = new Font { name = "Main" };
        m.localizedKey = "Advices.0";
        // One frame lets the localized component start and write the English text before the test
        // reads it.
        Engine.Frame();
        return t;
    }

    [Fact]
    public void FirstStartTakesTheSystemLanguageAndTheNextStartRestoresIt()
    {
        // The second start keeps the first start's save folder but runs with the default English
        // system language, so "ru" can only come from what the first start stored.
        Start(SystemLanguage.Russian);
        Assert.Equal("ru", Code);
        Start(keep: Application.persistentDataPath);
        Assert.Equal("ru", Code);
    }

    /// <summary>
    /// Traditional Chinese is expected to map to the simplified code. An unknown system language
    /// falls back to the precise locale, where "zh" also becomes "zh-CHS". An unsupported language
    /// such as French gives "en". The chosen code is also written to PlayerPrefs under "Language".
    /// </summary>
    [Theory]
    [InlineData(SystemLanguage.ChineseTraditional, null, "zh-CHS")]
    [InlineData(SystemLanguage.German, null, "de")]
    [InlineData(SystemLanguage.Unknown, "ar", "ar")]
    [InlineData(SystemLanguage.Unknown, "zh", "zh-CHS")]
    [InlineData(SystemLanguage.French, null, "en")]
    public void FirstStartMapsTheSystemLanguage(SystemLanguage sys, string locale, string code)
    {
        Start(sys, locale);
        Assert.Equal(code, Code);
        Assert.Equal(code, PlayerPrefs.GetString("Language"));
    }

    [Theory]
    [InlineData("de-DE", "de")]
    [InlineData("fr-FR", "en")]
    public void FirstStartFollowsTheMachineCulture(string culture, string code)
    {
        // The UI culture is restored before the assertion, so a failing check cannot carry the
        // culture into later tests. Start(null) leaves the system language unset, so the culture
        // decides.
        var ui = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Start(null);
        CultureInfo.CurrentUICulture = ui;
        Assert.Equal(code, Code);
    }

    /// <summary>
    /// A regional saved code is cut down to its language, so "et-EE" becomes "et", and an unknown
    /// code becomes "en", even with Russian as the system language. The result is saved back.
    /// </summary>
    [Theory]
    [InlineData("xx", "en")]
    [InlineData("et-EE", "et")]
    [InlineData("hy-AM", "hy")]
    public void SavedCodeIsReducedAndAnUnknownOneFallsBackToEnglish(string saved, string code)
    {
        Start(SystemLanguage.Russian, saved: saved);
        Assert.Equal(code, Code);
        Assert.Equal(code, PlayerPrefs.GetString("Language"));
    }

    [Fact]
    public void SupportedLanguagesLeaveFarsiOutAndAreSortedByDisplayName()
    {
        Start();
        // Index 5 in this sorted list is German, which SetLanguage(5) is expected to load.
        Assert.Equal(new[] { "Arabic", "Armenian", "Chinese (Simplified)", "English", "Estonian", "German", "Russian" }, LanguageController.instance.GetLanguages());
        LanguageController.SetLanguage(5);
        Assert.Equal("de", Code);
    }

    [Fact]
    public void LanguagePanelBuildsAFlagButtonPerLanguageAndAClickChangesIt()
    {
        Start();
        // The prefab button stays inactive with a Flag child, and the panel is expected to clone
        // it once per language.
        var b = new GameObject("Button");
        b.SetActive(false);
        Scenes.Child<Image>(b, "Flag");
        var p = new GameObject("Panel").AddComponent<LanguagePanel>();
        p.prefab = b.AddComponent<Button>();
        Engine.Frame();
        var rows = Enumerable.Range(0, p.transform.childCount).Select(p.transform.GetChild).ToList();
        // Row names use a fuller display name for German than GetLanguages does, but the flag
        // sprite is still named "German".
        Assert.Equal(new[] { "Arabic", "Armenian", "Chinese (Simplified)", "English", "Estonian", "German (Germany)", "Russian" }, rows.Select(r => r.name));
        Assert.Equal("German", rows[5].GetChild(0).GetComponent<Image>().sprite.name);
        rows[5].GetComponent<Button>().OnPointerClick(null);
        Assert.Equal("de", Code);
    }

    [Fact]
    public void DropdownStartsOnTheCurrentLanguageAndOpensAndClosesItsList()
    {
        Start(SystemLanguage.Russian);
        var p = Dropdown();
        // 6 is Russian's index among the seven sorted languages.
        Assert.Equal(6, p.value);
        Assert.Equal("Russian", p.captionText.text);
        Assert.Equal("Russian", p.captionImage.sprite.name);
        Assert.Equal(new[] { "Arabic", "Armenian", "Chinese (Simplified)", "English", "Estonian", "German", "Russian" }, p.options.Select(o => o.image.name));
        p.ClickFromButton();
        Engine.Frame();
        var l = p.transform.GetChild(3);
        // The seven language rows sit at indices 1 to 7, so together with the child at index 0
        // there are 8. The height is compared to three decimal places.
        Assert.Equal(8, l.childCount);
        Assert.Equal(113.4f * 4, ((RectTransform)l).sizeDelta.y, 3);
        Assert.Equal(1f, l.GetComponent<CanvasGroup>().alpha);
        Assert.False(l.GetComponent<Canvas>().overrideSorting);
        // Each ClickFromButton toggles the list. This click destroys it, the next opens a new one
        // (four children) and the last closes it again (three).
        p.ClickFromButton();
        Assert.False(l);
        p.ClickFromButton();
        Assert.Equal(4, p.transform.childCount);
        p.ClickFromButton();
        Assert.Equal(3, p.transform.childCount);
    }

    [Fact]
    public void DropdownElementMarksTheCurrentLanguageAndToggledChangesItAndCloses()
    {
        Start(SystemLanguage.Russian);
        var p = Dropdown();
        p.ClickFromButton();
        Engine.Frame();
        var l = p.transform.GetChild(3);
        // Only the last row, Russian, shows its check mark.
        Assert.Equal(new[] { false, false, false, false, false, false, true },
            Enumerable.Range(1, 7).Select(i => l.GetChild(i).GetComponent<LanguageChoisePanelElement>().choisedIndicator.activeSelf));
        // Child 6 holds language index 5, German. The Toggle stub flips isOn on a click and fires
        // onValueChanged. That is expected to switch the language, update the caption and close
        // the list.
        l.GetChild(6).GetComponent<Toggle>().OnPointerClick(null);
        Assert.Equal("de", Code);
        Assert.Equal("de", PlayerPrefs.GetString("Language"));
        Assert.Equal("German", p.captionText.text);
        Assert.False(l);
        Assert.True(LanguageChoisePanel._hided);
    }

    [Fact]
    public void TextsFollowTheLanguageAndTextMeshTakesItsFont()
    {
        Start();
        var t = Mesh();
        var u = new GameObject("Text").AddComponent<Text>();
        u.gameObject.AddComponent<LocalizedText>().SetKey("Advices.0");
        Assert.Equal("dig down to find hidden treasures.", t.text);
        // No frame runs between Set and the reads, so both components must react to the language
        // change itself.
        Set("ar");
        Assert.StartsWith("احفر", t.text);
        Assert.StartsWith("احفر", u.text);
        Assert.Equal("Naskh", t.font.name);
        Assert.Equal(34, t.fontSize);
        Assert.True(LanguageController.IsRTLLanguage());
        // A key missing from the language data is expected to leave the text empty.
        t.GetComponent<LocalizedTextMesh>().SetKey("No.Such.Key");
        Assert.Equal("", t.text);
    }

    [Fact]
    public void DefaultFontAndSizeComeBackAfterTheSpecificFontLanguage()
    {
        Start();
        var t = Mesh();
        // Setting Arabic twice must not subtract the difference twice: 40 − 6 stays 34 and does
        // not drop to 28.
        Set("ar");
        Set("ar");
        Assert.Equal(34, t.fontSize);
        // Leaving Arabic restores the font and size the mesh had before.
        Set("ru");
        Assert.Equal("Main", t.font.name);
        Assert.Equal(40, t.fontSize);
        Assert.False(LanguageController.IsRTLLanguage());
    }
}
