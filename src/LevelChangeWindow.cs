/*
 * Runs a horizontally scrolling comics window. Show and hide pass through LightController, which
 * calls back FinishShow or FinishHide to switch the object on or off. On enable it unlocks each
 * element that has a matching PlayerPrefs key. It also plays a swipe sound after a hand drag that
 * actually moved the view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelChangeWindow : AbstractWindow<LevelChangeWindow>
{

    public ComicsWindowsElement[] elements;

    public ScrollRect scrollRect;
    public HorizontalLayoutGroup comicsesLayout;

    public LevelChangeWindow()
    {
        Instance = this;
    }

    protected override void ContinueShow()
    {
        LightController.Instance.ShowCollectionWindow(FinishShow);
        scrollRect.horizontalNormalizedPosition = 0;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        scrollRect.onValueChanged.AddListener(Call);
        for (int i = 0; i < elements.Length; i++)
        {
            // Element i reads key comics_(i+1), e.g. elements[0] checks comics_1.
            if (PlayerPrefs.HasKey("comics_" + (i + 1))) elements[i].SetEnableState();
        }
    }

    private bool isClosing = false;

    public override void Hide()
    {
        // isClosing blocks repeated Hide calls until OnDisable clears it.
        if (isClosing)
            return;
        isClosing = true;
        LightController.Instance.HideCollectionWindow(FinishHide);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        scrollRect.onValueChanged.RemoveListener(Call);
        isClosing = false;
    }

    protected override void OnForceClose()
    {
        base.OnForceClose();
        gameObject.SetActive(false);
        InterfaceController.instance.UniversalAlertWindow.ForceDisable();
        SoundsController.instance.EnableComicsSnapshot(false);
        Time.timeScale = 1;
    }

    public void FinishShow()
    {
        gameObject.SetActive(true);
    }

    public void FinishHide()
    {
        gameObject.SetActive(false);
        OnHide();
    }

    void Call(Vector2 position)
    {
        // Only a hand drag that moves the normalized position past 0.01 counts, so a drag that
        // stays at the start makes no sound.
        if (position.x > 0.01f && scrollingByHand)
        {
            scrolled = true;
        }
    }

    bool scrolled = false;
    bool scrollingByHand = false;
    public void OnStartDrag(BaseEventData data)
    {
        scrolled = false;
        scrollingByHand = true;
    }

    public void OnEndDrag(BaseEventData eventData)
    {
        if (scrolled)
        {
            SoundsController.instance.PlaySoundUI(AudioTypes.SWIPE, 0);
        }
        scrolled = false;
        scrollingByHand = false;
    }

    void Start()
    {
        // Padding is half the canvas width on each side and spacing is one full width, e.g. an 800
        // wide canvas gives 400 padding and 800 spacing.
        int offset = (int)InterfaceController.instance.popupCanvas.GetComponent<RectTransform>().sizeDelta.x;
        comicsesLayout.padding.left = (offset / 2);
        comicsesLayout.padding.right = (offset / 2);
        comicsesLayout.spacing = offset;
    }
}
