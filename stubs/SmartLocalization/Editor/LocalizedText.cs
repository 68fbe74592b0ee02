// Small replacement for SmartLocalization (SmartLocalization.Editor.LocalizedText): a Text showing a localized key.
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    /// <summary>Shows its key's text in the current language on the Text beside it, again on each language change.</summary>
    public class LocalizedText : MonoBehaviour
    {
        string key;
        LanguageManager manager;

        public void SetKey(string key, bool x = false)
        {
            this.key = key;
            if (!manager)
            {
                manager = LanguageManager.Instance;
                manager.OnChangeLanguage += OnChangeLanguage;
            }
            OnChangeLanguage(manager);
        }

        void OnChangeLanguage(LanguageManager languageManager)
        {
            // Objects destroyed before they were ever active get no OnDestroy: skip them.
            if (this) GetComponent<Text>().text = languageManager.GetTextValue(key) ?? string.Empty;
        }

        void OnDestroy()
        {
            if (manager) manager.OnChangeLanguage -= OnChangeLanguage;
        }
    }
}
