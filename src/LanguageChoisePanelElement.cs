/*
 * Marks the entry for the current language in the dropdown list and, when its toggle changes, has
 * the panel apply the language named by its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageChoisePanelElement : MonoBehaviour
{
    public void Start()
    {
        // The index is this object's place among its siblings minus one, so the first sibling gets
        // -1 and the third gets 1, which is then compared with the current language index.
        int index = 0;
        foreach (Transform child in transform.parent)
        {
            if (child == transform)
            {
                break;
            }
            index++;
        }
        index--;
        this.choisedIndicator.SetActive(LanguageController.instance.GetIndexOfCurrentLanguage() == index);
        GetComponent<Toggle>().onValueChanged.AddListener(this.Call);
    }

    private void Call(bool isOn)
    {
        // Any toggle change, on or off, marks the list closed, plays a click and applies this
        // entry's language.
        LanguageChoisePanel._hided = true;

        SoundsController.instance.PlaySoundUI(AudioTypes.CLICK);

        LanguageChoisePanel.instance.Call(this.text.text);
    }

    public void PlaySound()
    {
    }

    public LanguageChoisePanel panel;

    public GameObject choisedIndicator;

    public Text text;
}
