/*
 * Shows a tutorial speech screen with a character sprite and a localized text cloud, and stops
 * game time while it is open. Opening registers the window as open with the interface controller,
 * stops auto-eating and plays the open sound. The show clip then plays with timeScale at 0, so
 * Update advances the clip by hand. A click starts the hide clip. When Update sees a clip other
 * than the show clip stop, it runs OnHide, which unregisters the window, deactivates it and raises
 * the close event.
 */
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IngameTutorialGrandfatherScreen : AbstractWindow<IngameTutorialGrandfatherScreen>, IPointerClickHandler
{
	public IngameTutorialGrandfatherScreen()
	{
		// Registers this object as the singleton instance as soon as it is constructed.
		Singleton<IngameTutorialGrandfatherScreen>.Instance = this;
	}

	protected override void ContinueShow()
	{
		gameObject.SetActive(true);
		animation.clip = animation[showAnimation].clip;
		animation.Play();
		// Turns off the speed raise and freezes game time while the screen is up; Update makes up
		// for the frozen clock so the animation still plays.
		PausePanel.SpeedRaiseUp = false;
		Time.timeScale = 0f;
	}

	public void Show(string text, bool withoutChangeInterface, Sprite sprite)
	{
		this.withoutChangeInterface = true;
		withoutChangeInterface = true;
		cloudText.GetComponent<LocalizedText>().SetKey(text);
		character.sprite = sprite;
		character.SetNativeSize();
		if (!withoutChangeInterface)
		{
			Show();
			return;
		}
		// This path stops auto-eating, registers the window and shows it at once, without the
		// any-window-open check that the parameterless Show makes.
		Singleton<AutoEatController>.Instance.StopEat();
		SoundsController.instance.OnWindowOrPauseOpen(false);
		InterfaceController.instance.RegisterOpenedValue(gameObject, true);
		VegetableAutoSleepController.instance.RegisterAction(false);
		if (openSound != AudioTypes.NONE)
		{
			SoundsController.instance.PlaySoundUI(openSound);
		}
		ContinueShow();
	}

	protected override void OnForceClose()
	{
		base.OnForceClose();
		InterfaceController.instance.RegisterOpenedValue(gameObject, false);
		VegetableAutoSleepController.instance.RegisterAction(false);
		Singleton<MultipleTrigger>.Instance.TryOpenAfterWindow();
		UIEvents.OnWindowHide.Call(this);
		gameObject.SetActive(false);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		PausePanel.SpeedRaiseUp = true;
	}

	public override void Hide()
	{
		// Clicks are ignored while any clip plays, so a click during the show animation does not
		// start hiding.
		if (!animation.isPlaying)
		{
			base.Hide();
			animation.clip = animation[hideAnimation].clip;
			animation.Play();
			PausePanel.SpeedRaiseUp = true;
		}
	}

	public void OnAnimationHideFinish()
	{
		OnHide();
		IngameTutorialEvents.OnCloseGFScreen.Call();
	}

	public override void Show()
	{
		if (!withoutChangeInterface)
		{
			base.Show();
			return;
		}
		// Gives up if another window is already registered as open.
		if (InterfaceController.instance.IsAnyWindowsOpened())
		{
			return;
		}
		Singleton<AutoEatController>.Instance.StopEat();
		SoundsController.instance.OnWindowOrPauseOpen(false);
		// Both branches register the window as open, but only a sleeping player gets ContinueShow
		// here; otherwise this call does not activate the screen.
		if (!Singleton<SleepController>.Instance.IsSleeping)
		{
			InterfaceController.instance.RegisterOpenedValue(gameObject, true);
		}
		else
		{
			InterfaceController.instance.RegisterOpenedValue(gameObject, true);
			ContinueShow();
		}
		VegetableAutoSleepController.instance.RegisterAction(false);
		if (openSound != AudioTypes.NONE)
		{
			SoundsController.instance.PlaySoundUI(openSound);
		}
	}

	public override void OnHide()
	{
		InterfaceController.instance.RegisterOpenedValue(gameObject, false);
		VegetableAutoSleepController.instance.RegisterAction(false);
		Singleton<MultipleTrigger>.Instance.TryOpenAfterWindow();
		gameObject.SetActive(false);
		UIEvents.OnWindowHide.Call(this);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Hide();
	}

	private void Update()
	{
		// True only on the first frame after a clip that was playing has stopped, and only when
		// that clip is not the show clip.
		if (wasPlaying && !animation.isPlaying && animation.clip.name != showAnimation)
		{
			OnAnimationHideFinish();
		}
		wasPlaying = animation.isPlaying;
		if (animation.isPlaying)
		{
			// Adds the time the scaled clock misses: at timeScale 0 and 0.016 s of real time the
			// clip moves 0.016 s, and at timeScale 1 it adds nothing.
			animation[animation.clip.name].time += (1f - Time.timeScale) * Time.unscaledDeltaTime;
		}
	}

	public Text cloudText;

	public Animation animation;

	public Image character;

	private bool withoutChangeInterface;

	private bool wasPlaying;

	public string showAnimation = "GrandFatherScreenShow";

	public string hideAnimation = "GrandFatherScreenHide";
}
