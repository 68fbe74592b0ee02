/*
 * Builds one button with a flag for each supported language from a prefab under this transform.
 * Clicking a button changes the loaded language directly through LanguageManager.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class LanguagePanel : MonoBehaviour
{
    public void Start()
    {
        foreach (var current in LanguageController.GetSupportedLanguages())
        {
            var button = Instantiate(this.prefab).GetComponent<Button>();
            button.transform.SetParent(transform);
            button.transform.localScale = Vector3.one;
            button.gameObject.SetActive(true);
            button.gameObject.name = current.englishName;
            button.transform.GetChild(0).GetComponent<Image>().sprite = LanguageController.instance.GetFlag(LanguageExcensions.RealEnglishName(current));
            // current is the foreach variable, which C# scopes per iteration, so each button keeps
            // its own culture.
            button.onClick.AddListener(delegate { this.SetLanguage(current); });
        }
    }

    public void SetLanguage(SmartCultureInfo info)
    {
        LanguageManager.Instance.ChangeLanguage(info);
    }

    public Button prefab;
}
