/*
 * A Dropdown that lists languages with their flags and switches the game language. The options are
 * rebuilt from LanguageController each time the list is created. The caption shows the current
 * language's name and flag. The static _hided flag tracks whether the list is closed: Show, Hide,
 * DestroyBlocker, Call and the entry toggles set it, and ClickFromButton reads it to toggle. While
 * the list exists, Update pins its height, and LateUpdate keeps it opaque and moves its animation
 * on unscaled time.
 */
using System.Collections.Generic;
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class LanguageChoisePanel : Dropdown
{
	protected LanguageChoisePanel()
	{
		instance = this;
	}

	protected override GameObject CreateDropdownList(GameObject template)
	{
		UpdateOptions();
		list = base.CreateDropdownList(template);
		anim = list.GetComponent<Animation>();
		listCanvas = list.GetComponent<Canvas>();
		listRectTransform = list.GetComponent<RectTransform>();
		// Allows 113.4 per row for the languages plus one, capped at 4 rows: 2 languages give
		// 113.4 * 3 = 340.2, and 10 give 113.4 * 4 = 453.6.
		size = new Vector2(listRectTransform.sizeDelta.x, 113.4f * Mathf.Min(4, LanguageController.GetSupportedLanguages().Count + 1));
		return list;
	}

	private void Update()
	{
		// Puts the stored height back whenever anything else changes it while the list is open.
		if (listRectTransform != null && !_hided && listRectTransform.sizeDelta.y != size.y)
		{
			listRectTransform.sizeDelta = size;
		}
	}

	public void Hide()
	{
		// Calls the base Hide only once per opening, even though OnDisable and the toggle may both
		// call it.
		if (!_hided)
		{
			base.Hide();
			_hided = true;
		}
	}

	protected override void DestroyBlocker(GameObject blocker)
	{
		// A click outside the list hides it through the dropdown's own Hide, which passes here too.
		base.DestroyBlocker(blocker);
		_hided = true;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		SetSettedLanguage();
	}

	protected override void OnDisable()
	{
		Hide();
		base.OnDisable();
	}

	public void Show()
	{
		base.Show();
		_hided = false;
	}

	protected override void Awake()
	{
		// In edit mode it returns before base.Awake, so the caption setup and the choice of value
		// run only while playing.
		if (!Application.isPlaying)
		{
			return;
		}
		settedLanguageText = base.captionText;
		settedLanguageImage = base.captionImage;
		if (settedLanguageImage != null)
		{
			settedLanguageImage.enabled = true;
		}
		if (settedLanguageText != null)
		{
			settedLanguageText.enabled = true;
		}
		base.Awake();
		value = LanguageController.GetLanguageIndex(LanguageController.instance.GetIndexOfCurrentLanguage());
		UpdateOptions();
	}

	private void UpdateOptions()
	{
		// The options are replaced rather than appended, so calling this again adds no duplicates;
		// with no LanguageController the list stays empty.
		options = new List<OptionData>();
		if (LanguageController.instance == null)
		{
			return;
		}
		// The language names are cached on first use and not fetched again.
		if (languages == null)
		{
			languages = LanguageController.instance.GetLanguages();
		}
		for (int i = 0; i < languages.Length; i++)
		{
			options.Add(new OptionData(languages[i], LanguageController.instance.GetFlag(languages[i])));
		}
		SetSettedLanguage();
	}

	private void SetSettedLanguage()
	{
		if (LanguageController.instance == null)
		{
			return;
		}
		int indexOfCurrentLanguage = LanguageController.instance.GetIndexOfCurrentLanguage();
		if (languages == null)
		{
			languages = LanguageController.instance.GetLanguages();
		}
		if (settedLanguageText == null)
		{
			settedLanguageText = base.captionText;
		}
		// Looks up the cached names by the current language index, so both must use the same
		// order.
		settedLanguageText.text = languages[indexOfCurrentLanguage];
		base.captionText.text = settedLanguageText.text;
		if (settedLanguageImage == null)
		{
			settedLanguageImage = base.captionImage;
		}
		settedLanguageImage.sprite = LanguageController.instance.GetFlag(LanguageManager.Instance.CurrentlyLoadedCulture);
		base.captionImage.sprite = LanguageController.instance.GetFlag(LanguageManager.Instance.CurrentlyLoadedCulture);
		// When settedLanguageImage is the base caption image itself, as Awake sets it, the next
		// line turns it back on, so it stays visible.
		settedLanguageImage.enabled = false;
		base.captionImage.enabled = true;
	}

	public void ClickFromButton()
	{
		if (_hided)
		{
			Show();
		}
		else
		{
			Hide();
		}
	}

	public void Call(string languageName)
	{
		// Picks the supported culture whose real English name equals the clicked label; if none
		// matches, FirstOrDefault passes null to SetLanguage.
		LanguageController.SetLanguage(LanguageController.GetSupportedLanguages().FirstOrDefault((SmartCultureInfo info) => LanguageExcensions.RealEnglishName(info) == languageName));
		SetSettedLanguage();
		_hided = true;
	}

	private void LateUpdate()
	{
		if (gameObject.activeSelf && list != null)
		{
			// Makes the list fully opaque and turns off its sorting override every frame while it
			// exists.
			list.GetComponent<CanvasGroup>().alpha = 1f;
			if (listCanvas.overrideSorting)
			{
				listCanvas.overrideSorting = false;
			}
		}
		if (anim != null && anim.isPlaying)
		{
			// Adds unscaled time each frame so the list animation still moves when timeScale is 0.
			anim[anim.clip.name].time += Time.unscaledDeltaTime;
		}
	}

	public static LanguageChoisePanel instance;

	private GameObject list;

	private string[] languages;

	public Text settedLanguageText;

	public Image settedLanguageImage;

	private Canvas listCanvas;

	private RectTransform listRectTransform;

	private Vector2 size;

	private bool skipNextValue;

	private float lastAlpha;

	public Animation anim;

	public static bool _hided = true;
}
