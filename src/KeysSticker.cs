/*
 * Drives a sticker panel that lists key elements and opens or closes by widening or shrinking a
 * background rect. Click flips between Open and Close, and each of them starts
 * ContentWidthChanger. That coroutine lerps the width frame by frame, then calls FinishOpen or
 * FinishClose depending on the opened flag when it ends. Keys added while closed become elements
 * at once but stay out of the layout. Keys added while open wait in a queue until ShowAddKey
 * builds an element for one of them and animates it in. Every duration and delay is a pixel
 * distance multiplied by timeForOneWithPixel, so wider moves take longer.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class KeysSticker : ToggleAnimation
{
    public RectTransform ContentBgTransform;
    public ContentSizeFitter ContentBgFitter;
    public HorizontalLayoutGroup ContentBgLayout;
    /// <summary>
    /// Elements in insertion order; Open staggers them left to right and Close right to left by
    /// their position here.
    /// </summary>
    public List<KeyStickerElement> elements = new List<KeyStickerElement>();
    /// <summary>
    /// Keys added while the panel is open, consumed in FIFO order, one per ShowAddKey call.
    /// </summary>
    private Queue<KeyBehaviour> keysQueue = new Queue<KeyBehaviour>();
    public float elementWidth;
    public float leftoffset;
    public RectTransform keysContainer;
    public KeyStickerElement elementPrefab;

    public KeyBehaviour KeyBehaviour;
    public Animation animator;
    public bool testClose = false;

    /// <summary>
    /// Seconds per pixel; each animation phase length and stagger delay is a pixel distance times
    /// this value.
    /// </summary>
    public float timeForOneWithPixel;

    /// <summary>
    /// Extra pixels the background overshoots by and springs back from around the main width
    /// change.
    /// </summary>
    public float openCloseRightOffset;

    bool opened = false;
    public bool testDelete = false;

    void Open()
    {
        opened = true;
        // Target width is the left padding plus one elementWidth per element, e.g. leftoffset 20,
        // elementWidth 50 and 3 elements give 170.
        float toWidth = leftoffset + (elementWidth) * elements.Count;
        
        // The fitter is made Unconstrained so the coroutine can drive sizeDelta directly;
        // FinishOpen restores PreferredSize afterwards.
        ContentBgFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        StartCoroutine(ContentWidthChanger(toWidth, true));

        int i = 0;
        float toff = leftoffset * timeForOneWithPixel;
        for (int e = 0; e < elements.Count; e++)
        {
            // Each element starts when the growing edge would reach it: element e waits
            // (leftoffset + e * elementWidth) * timeForOneWithPixel, e.g. (20 + 1 * 50) px at 0.01
            // s/px is 0.7 s.
            elements[e].Play(true, toff + timeForOneWithPixel * i * elementWidth);
            i++;
        }
        animator.Play("KeyStickerClickAnim");
        SoundsController.instance.PlaySoundSecondary(AudioTypes.STICKER_OPEN);

        // visible still holds the pre-click value here because Click updates it only after Open
        // returns, so another shown panel is closed and this one becomes the recorded open
        // animation.
        if (ToggleAnimation.currentOpenAnimation != null &&!visible && ToggleAnimation.currentOpenAnimation.visible && ToggleAnimation.currentOpenAnimation != this)
        {
            ToggleAnimation.currentOpenAnimation.Toggle(false);
            ToggleAnimation.currentOpenAnimation = null;
        }
        ToggleAnimation.currentOpenAnimation = this;

    }

    /// <summary>
    /// Routes every toggle through Click, including one issued by another panel's Open, so opened
    /// and visible stay in step.
    /// </summary>
    public override void Toggle(bool clickFromFinger)
    {
        Click();
    }

    void FinishOpen()
    {
        // Once the width animation ends, elements rejoin the layout and the fitter again sizes the
        // background from content, with leftoffset restored as left padding.
        elements.ForEach(element => element.LayoutElement.ignoreLayout = false);
        ContentBgFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        Vector2 size = ContentBgTransform.sizeDelta;
        ContentBgLayout.padding.left = (int)leftoffset;
        ContentBgTransform.sizeDelta = size;
    }

    public void AddKey(KeyBehaviour keyBehaviour, bool delay = false)
    {
        // Keys already present, matched by ItemGUIDString, are ignored.
        if (elements.Any(element => element.key.Equals(keyBehaviour.ItemGUIDString))) return;

        // While closed, the element is created at once but excluded from layout, so it takes no
        // space until FinishOpen re-enables layout.
        if (!opened)
        {
            KeyStickerElement element = Instantiate(elementPrefab.gameObject).GetComponent<KeyStickerElement>();
            element.GetComponent<RectTransform>().SetParent(keysContainer);
            element.GetComponent<RectTransform>().localScale = Vector3.one;
            elements.Add(element);
            element.Init(keyBehaviour);
            element.gameObject.SetActive(true);
            element.LayoutElement.ignoreLayout = true;
        }
        else
        {
            // While open, the key is queued; with delay true the caller must later call ShowAddKey
            // or TryShowKey to display it.
            keysQueue.Enqueue(keyBehaviour);
            if (!delay)
            {
                ShowAddKey();
            }
        }
    }

    public void TryShowKey()
    {
        // Behaves like ShowAddKey, but any exception it throws is discarded.
        try
        {
            ShowAddKey();
        }
        catch (System.Exception) { }
    }

    public void ShowAddKey()
    {
        // With an empty queue nothing happens; each call shows at most one queued key.
        if (keysQueue.Count == 0)
            return;

        KeyStickerElement element = Instantiate(elementPrefab.gameObject).GetComponent<KeyStickerElement>();
        element.GetComponent<RectTransform>().SetParent(keysContainer);
        element.GetComponent<RectTransform>().localScale = Vector3.one;
        elements.Add(element);
        KeyBehaviour keyBeh = keysQueue.Dequeue();
        element.Init(keyBeh);
        element.gameObject.SetActive(true);
        // Layout is enabled at once, but minWidth and the first child's scale start at zero, so
        // the element begins with no visible size before its width and show animations run.
        element.LayoutElement.ignoreLayout = false;
        element.LayoutElement.minWidth = 0;
        element.animator.enabled = false;
        element.PlayChangeWidth(false);
        element.transform.GetChild(0).localScale = Vector3.zero;
        element.Play(true, 0.3f);
    }

    public void RemoveKey(KeyBehaviour keyBehaviour)
    {
        if (!elements.Any()) return;

        // Keys with no matching element leave the list and the scene unchanged.
        KeyStickerElement deleteElement = elements.FirstOrDefault(element => element.key.Equals(keyBehaviour.ItemGUIDString));
        if (deleteElement == null) return;

        elements.Remove(deleteElement);
        // When closed, the element is destroyed at once, and removing the last one also collapses
        // the panel through ClosePanel.
        if (!opened)
        {
            if (!elements.Any())
            {
                Destroy(deleteElement.gameObject);
                ClosePanel();
            }
            else
            {
                Destroy(deleteElement.gameObject);
            }
        }
        else
        {
            // When open, the element is animated out instead of being destroyed here;
            // OnDestroyElement closes the panel when the list is empty.
            deleteElement.Play(false,0);
            deleteElement.PlayChangeWidth(true, 0.3f);
        }
    }

    public void OnDestroyElement()
    {
        if (elements.Count == 0)
        {
            ClosePanel();
        }
    }

    /// <summary>
    /// Resets opened and snaps the background straight to the collapsed width, with no width
    /// coroutine.
    /// </summary>
    void ClosePanel()
    {
        animator.Play("Close");
        opened = false;
        Vector2 size = ContentBgTransform.sizeDelta;
        size.x = 61.81f;
        ContentBgTransform.sizeDelta = size;
        
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The clip is cleared, set to Open, played and sampled so the pose of Open is applied as
        // soon as the object is enabled.
        animator.clip = null;
        animator.clip = animator["Open"].clip;
        animator.Play();
        animator.Sample();
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Click()
    {
        VegetableAutoSleepController.instance.RegisterAction(false);
        if (opened)
        {
            Close();
        }
        else
        {
            Open();
        }

        // visible is set only after Open or Close, so Open can still compare against the earlier
        // state.
        visible = opened;
    }

    void Close()
    {
        opened = false;
        
        // The current width is read before the fitter and padding change and written back
        // afterwards, so the shrink starts from the width shown on screen.
        Vector2 size = ContentBgTransform.sizeDelta;
        ContentBgFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        ContentBgLayout.padding.left = 0;
        ContentBgTransform.sizeDelta = size;
        int i = 0;
        // Elements hide right to left: the last starts at once and each earlier one waits one more
        // elementWidth of time.
        for (int e = elements.Count-1; e >= 0; e--)
        {
            elements[e].Play(false, timeForOneWithPixel * i * elementWidth);
            i++;
        }
        // Elements leave the layout so the shrinking background does not reflow them.
        elements.ForEach(element => element.LayoutElement.ignoreLayout = true);
        StartCoroutine(ContentWidthChanger(61.81f, false));
        SoundsController.instance.PlaySoundSecondary(AudioTypes.STICKER_CLOSE);
    }

    void FinishClose()
    {
        animator.Play("KeyStickerClickAnim");
    }

    /// <summary>
    /// On close: overshoot outward by openCloseRightOffset and back, then lerp to the target; on
    /// open: lerp to the target first, then overshoot and back. The main phase lasts |width -
    /// startWidth| * timeForOneWithPixel, e.g. 120 px at 0.005 s/px gives 0.6 s. The opened flag at
    /// the end picks FinishOpen or FinishClose.
    /// </summary>
    IEnumerator ContentWidthChanger(float width, bool isOpen)
    {
        float t = 0;
        float startWidth = ContentBgTransform.sizeDelta.x;
        
        Vector2 currentSize = ContentBgTransform.sizeDelta;

        float offsetTime = openCloseRightOffset * timeForOneWithPixel;

        if (!isOpen)
        {
            while (t < 1)
            {
                // t grows by frame time over phase length and can pass 1 on the last step;
                // Mathf.Lerp clamps t, so the width lands exactly on the end value.
                t += Time.deltaTime / offsetTime;
                currentSize.x = Mathf.Lerp(startWidth, startWidth + openCloseRightOffset, t);
                ContentBgTransform.sizeDelta = currentSize;
                yield return null;
            }
            t = 0;
            while (t < 1)
            {
                t += Time.deltaTime / offsetTime;
                currentSize.x = Mathf.Lerp(startWidth + openCloseRightOffset, startWidth, t);
                ContentBgTransform.sizeDelta = currentSize;
                yield return null;
            }
        }

        t = 0;
        float time = Mathf.Abs(width - startWidth) * timeForOneWithPixel;
        while (t < 1)
        {
            t += Time.deltaTime / time;
            currentSize.x = Mathf.Lerp(startWidth, width, t);
            ContentBgTransform.sizeDelta = currentSize;
            yield return null;
        }
        if (isOpen)
        {
            // The overshoot starts from the width actually reached by the main phase.
            startWidth = currentSize.x;
            t = 0;
            while (t < 1)
            {
                t += Time.deltaTime / offsetTime;
                currentSize.x = Mathf.Lerp(startWidth, startWidth + openCloseRightOffset, t);
                ContentBgTransform.sizeDelta = currentSize;
                yield return null;
            }
            t = 0;
            while (t < 1)
            {
                t += Time.deltaTime / offsetTime;
                currentSize.x = Mathf.Lerp(startWidth + openCloseRightOffset, startWidth, t);
                ContentBgTransform.sizeDelta = currentSize;
                yield return null;
            }
        }

        if (opened)
        {
            FinishOpen();
        }
        else
        {
            FinishClose();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops any running width animation and resets padding and width to fixed values, so the
        // next enable starts from the same layout.
        StopAllCoroutines();
        RectOffset offsetLayout = ContentBgLayout.padding;
        Vector2 size = ContentBgTransform.sizeDelta;
        offsetLayout.left = 0;
        size.x = 98f;
        ContentBgLayout.padding = offsetLayout;
        ContentBgTransform.sizeDelta = size;
    }

    private void Update()
    {
        // Setting testClose plays the Close animation once and clears the flag.
        if (testClose)
        {
            testClose = false;
            animator.Play("Close");
        }

        // A KeyBehaviour placed in this public field is handed to the inventory bag on the next
        // frame, then cleared so it is added only once.
        if (KeyBehaviour != null)
        {
            InventoryItemsController.Instance.AddKeyInBag(KeyBehaviour);
            KeyBehaviour = null;
        }
    }

    public void ForceClose()
    {
        // Unlike Click, this only closes and never opens.
        if (opened)
        {
            Close();
        }
    }
}
