/*
 * Keeps a TextMesh in step with the current language: it shows the lower-cased localized string
 * for localizedKey and changes font and size per language. Start saves the default size and font,
 * subscribes to language changes and applies them once. OnDestroy unsubscribes only if the manager
 * still exists. SetKey applies at once, even before Start, because OnChangeLanguage finds the
 * TextMesh and saves the default size itself.
 */
using SmartLocalization;
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour
{
    public LocalizedTextMesh()
    {
        this.maxSize = -1;
    }

    public void SetKey(string key)
    {
        this.localizedKey = key;
        this.OnChangeLanguage(LanguageManager.Instance);
    }

    private void Start()
    {
        this.textObject = this.GetComponent<TextMesh>();
        // -1 means no size has been saved; a size set in the Inspector is kept as the maximum.
        if (this.maxSize == -1)
        {
            this.SaveDefaultSize();
        }

        LanguageManager instance = LanguageManager.Instance;
        instance.OnChangeLanguage += OnChangeLanguage;
        this.OnChangeLanguage(instance);
    }

    private void OnDestroy()
    {
        if (LanguageManager.HasInstance)
        {
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
    }

    private void SaveDefaultSize()
    {
        this.maxSize = this.textObject.fontSize;
        this.defaultFont = this.textObject.font;
    }

    private void OnChangeLanguage(LanguageManager languageManager)
    {
        if (this.textObject == null)
        {
            this.textObject = this.GetComponent<TextMesh>();
        }

        if (this.maxSize == -1)
        {
            SaveDefaultSize();
        }

        // With onlyFont set, the text is left unchanged and only the font and size are updated.
        if (!this.onlyFont)
        {
            var textValue = languageManager.GetTextValue(this.localizedKey);
            // A missing or empty value clears the text instead of showing anything else.
            if (string.IsNullOrEmpty(textValue))
            {
                this.textObject.text = string.Empty;
            }
            else
            {
                this.textObject.text = textValue.ToLower();
            }
        }

        if (LanguageController.CurrentSpecificFont != null)
        {
            if (!this.ignoreFontChange)
            {
                this.textObject.font = LanguageController.CurrentSpecificFont.font;
                // A language-specific font shrinks the size by its difference: maxSize 40 with a
                // difference of 6 gives 34.
                this.textObject.fontSize = this.maxSize - LanguageController.CurrentSpecificFont.differenceWithDefault;
            }
        }
        else if (!this.ignoreFontChange)
        {
            // defaultFont is still null when maxSize came from the Inspector, because
            // SaveDefaultSize never ran, so the current font is taken as the default here.
            if (this.defaultFont == null)
            {
                this.defaultFont = this.textObject.font;
            }

            if (this.textObject.font != this.defaultFont)
            {
                this.textObject.font = this.defaultFont;
            }

            this.textObject.fontSize = this.maxSize;
        }
    }

    public string localizedKey = "INSERT_KEY_HERE";

    public int maxSize = -1;

    public bool onlyFont;

    private Font defaultFont;

    public bool ignoreFontChange;

    private TextMesh textObject;
}
