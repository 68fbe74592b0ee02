using UnityEngine;
using UnityEngine.UI;

public class LanguageChoisePanelElement : MonoBehaviour
{
    public void Start()
    {
        int num = 0;
        // Finds this element's sibling index by walking the parent's children.
        foreach (object obj in base.transform.parent)
        {
            if ((Transform)obj == base.transform)
            {
                break;
            }
            num++;
        }
        // Minus one because the first child is not a language row, e.g. the third child maps to
        // language index 1.
        num--;
        this.choisedIndicator.SetActive(LanguageController.instance.GetIndexOfCurrentLanguage() == num);
        base.GetComponent<Toggle>().onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(this.Call));
    }

    private void Call(bool arg0)
    {
        // Marks the shared list as closed before choosing, so the next button click opens it
        // again.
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
