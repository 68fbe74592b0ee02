/*
 * Tests the keys sticker, covering how its key elements are added, queued, opened, closed and
 * removed, and how its background width animates, plus several in-game tutorial parts: the
 * grandfather screen, the state changer, the old trigger, arrow magnets, the screen arrow and the
 * comics window. Key builds a KeyBehaviour whose GuidForObject guid is its name, so elements are
 * compared by that string. Click and Hit deliver pointer and trigger messages directly through
 * Engine.Send. Ev counts OnCloseGFScreen and OnWindowHide events so tests can require each to fire
 * exactly once.
 */
using System;
using ExEvent;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using S = IngameTutorialState;
using T = IngameTutorial.IngameTutorialTypes;
using G = IngameTutorialEvents;

public class StickerTutorialTests
{
    class Ev : EventBehaviour
    {
        public int gf, hide;
        [ExEventHandler(typeof(G.OnCloseGFScreen), false)] void A(GameEvent e) => gf++;
        [ExEventHandler(typeof(UIEvents.OnWindowHide), false)] void B(GameEvent e) => hide++;
    }

    static Ev Start()
    {
        GameRun.ToLocation();
        return new GameObject("Ev").AddComponent<Ev>();
    }

    /// <summary>
    /// Returns the name of the clip on the UI or secondary source, or null when no clip is set.
    /// </summary>
    static string Snd(bool ui) => (ui ? SoundsController.instance.uiSource : SoundsController.instance.secondarySource).clip?.name;

    /// <summary>
    /// The object starts inactive, so the tests can check that Show is what activates it.
    /// </summary>
    static GameObject Off(string n)
    {
        var go = new GameObject(n);
        go.SetActive(false);
        return go;
    }

    static KeysSticker Sticker() => InventoryItemsController.Instance.keysSticker;

    static KeyBehaviour Key(string g)
    {
        var go = new GameObject(g);
        go.AddComponent<GuidForObject>().guid = g;
        return go.AddComponent<KeyBehaviour>();
    }

    /// <summary>
    /// The sticker's width is read from its content background's sizeDelta.
    /// </summary>
    static float W(KeysSticker s) => s.ContentBgTransform.sizeDelta.x;
    static void Bag(string g) => InventoryItemsController.Instance.AddKeyInBag(Key(g));

    [Fact]
    public void StickerAddsOpensClosesAndRemovesKeys()
    {
        Start();
        var s = Sticker();
        Bag("a");
        s.KeyBehaviour = Key("b");
        Engine.Frame();
        // A key from the bag and one set through KeyBehaviour both become elements, kept out of
        // the layout until the sticker opens.
        Assert.Equal(new[] { "a", "b" }, s.elements.ConvertAll(e => e.key));
        Assert.All(s.elements, e => Assert.True(e.LayoutElement.ignoreLayout));
        var t = new GameObject("T").AddComponent<ToggleAnimation>();
        t.Toggle(true);
        // Opening the sticker closes the other visible ToggleAnimation and plays STICKER_OPEN.
        s.Click();
        Assert.False(t.visible);
        Assert.Equal("STICKER_OPEN", Snd(false));
        Engine.Frames(5);
        // Five frames in, the width is partway toward its open width of 120 reached after 75
        // frames, when left padding is 20 and the elements join the layout.
        Assert.InRange(W(s), 100.5f, 119.5f);
        Engine.Frames(10);
        // Elements show one after another: at frame 15 only the first is animating.
        Assert.True(s.elements[0].animator.isPlaying);
        Assert.False(s.elements[1].animator.isPlaying);
        Engine.Frames(60);
        Assert.Equal(120, W(s), 2);
        Assert.Equal(20, s.ContentBgLayout.padding.left);
        Assert.All(s.elements, e => Assert.False(e.LayoutElement.ignoreLayout));
        s.Click();
        Assert.Equal("STICKER_CLOSE", Snd(false));
        // Closing drops the padding to 0 at once; the last element plays Hide, and the width
        // settles at 61.81.
        Assert.Equal(0, s.ContentBgLayout.padding.left);
        Engine.Frame();
        Assert.True(s.elements[1].animator["Hide"].enabled);
        Assert.False(s.elements[0].animator.isPlaying);
        Engine.Frames(120);
        Assert.Equal(61.81f, W(s), 2);
        var ea = s.elements[0];
        // An unknown key is ignored; removing "a" destroys its element, but the sticker only plays
        // Close once the last key is gone.
        s.RemoveKey(Key("zz"));
        s.RemoveKey(Key("a"));
        Assert.False(ea);
        Assert.False(s.animator["Close"].enabled);
        s.RemoveKey(Key("b"));
        Assert.True(s.animator["Close"].enabled);
    }

    [Fact]
    public void KeysOfOneGuidMakeOneElement()
    {
        Start();
        var s = Sticker();
        Bag("a");
        Bag("a");
        s.Click();
        // Two bag keys and one more added with the same guid still give a single element.
        s.AddKey(Key("a"));
        s.TryShowKey();
        Assert.Single(s.elements);
    }

    [Fact]
    public void WhileOpenKeysQueueShowOneByOneAndRemovalClosesWhenEmpty()
    {
        Start();
        var s = Sticker();
        Bag("a");
        s.Click();
        Engine.Frames(90);
        // While the sticker is open, keys added with true are queued, and each TryShowKey shows
        // one; a TryShowKey with an empty queue adds nothing, leaving 3.
        s.AddKey(Key("b"), true);
        s.AddKey(Key("c"), true);
        Assert.Single(s.elements);
        s.TryShowKey();
        var b = s.elements[1];
        Assert.False(b.LayoutElement.ignoreLayout);
        Engine.Frames(60);
        // A shown key enters the layout and reaches a minWidth of 50 after 60 frames.
        Assert.Equal(50, b.LayoutElement.minWidth);
        s.TryShowKey();
        s.TryShowKey();
        Assert.Equal(3, s.elements.Count);
        // ToArray copies the list because RemoveKey changes elements during the loop.
        foreach (var e in s.elements.ToArray()) s.RemoveKey(Key(e.key));
        // Removal is animated, so b still exists and the width is 70 until the 60 frames pass,
        // ending empty at 61.81.
        Assert.True(b);
        Assert.Equal(70, W(s), 2);
        Engine.Frames(60);
        Assert.Equal(0, s.keysContainer.childCount);
        Assert.Equal(61.81f, W(s), 2);
        s.gameObject.SetActive(false);
        // Deactivating resets the width to 98 and the padding to 0.
        Assert.Equal(98, W(s));
        Assert.Equal(0, s.ContentBgLayout.padding.left);
    }

    static void Click(Component c) => Engine.Send(c.gameObject, "OnPointerClick", new PointerEventData());
    /// <summary>
    /// A Collider2D is added to the other object and passed as the trigger argument.
    /// </summary>
    static void Hit(Component c, GameObject g) => Engine.Send(c.gameObject, "OnTriggerEnter2D", g.AddComponent<Collider2D>());

    [Fact]
    public void GrandfatherShowsTextPausesAndHidesOnClick()
    {
        var ev = Start();
        var ic = InterfaceController.instance;
        var go = Off("GF");
        var g = go.AddComponent<IngameTutorialGrandfatherScreen>();
        (g.cloudText = Scenes.Child<Text>(go, "Cloud")).gameObject.AddComponent<LocalizedText>();
        Scenes.Clips(g.animation = go.AddComponent<Animation>(), ("GrandFatherScreenShow", .5f), ("GrandFatherScreenHide", .5f));
        (g.character = Scenes.Child<Image>(go, "Char")).gameObject.AddComponent<RectTransform>();
        // The 2 by 3 sprite gives the character a sizeDelta of 200 by 300, and the key Advices.3
        // resolves to the English text.
        g.Show("Advices.3", false, Sprite.Create("gf", new Vector2(2, 3)));
        Assert.Equal("Keys open locked gates and chests.", g.cloudText.text);
        Assert.Equal(new Vector2(200, 300), g.character.rectTransform.sizeDelta);
        // Showing pauses time, turns off SpeedRaiseUp and registers the window as open.
        Assert.Equal(0, Time.timeScale);
        Assert.False(PausePanel.SpeedRaiseUp);
        Assert.True(ic.IsAnyWindowsOpened());
        Engine.Frame();
        // The first click does not close the screen; the second restores SpeedRaiseUp, hides it,
        // fires OnCloseGFScreen once and unregisters the window.
        Click(g);
        Engine.Frames(60);
        Assert.True(go.activeSelf);
        Click(g);
        Assert.True(PausePanel.SpeedRaiseUp);
        GameRun.RunUntil(() => !go.activeSelf);
        Assert.Equal(1, ev.gf);
        Assert.False(ic.IsAnyWindowsOpened());
        // With the dog asleep, a pause and resume hides the screen that has just started showing
        // and sets time back to 1.
        SleepController.Instance.__IsSleeping = true;
        g.Show();
        Assert.True(g.animation["GrandFatherScreenShow"].enabled);
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.False(go.activeSelf);
        Assert.True(PausePanel.SpeedRaiseUp);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(true, S.FINISHED, S.FINISHED)]
    [InlineData(false, S.FINISHED, S.NOT_STARTED)]
    [InlineData(true, S.NOT_STARTED, S.NOT_STARTED)]
    public void StateChangerFinishesTutorialForThePlayerOnly(bool player, S state, S saved)
    {
        Start();
        var c = new GameObject("C").AddComponent<IngameTutorialStateChanger>();
        c.type = T.KEYS;
        c.state = state;
        // Only the player's collider makes the changer save its state for KEYS, and a NOT_STARTED
        // state leaves the saved state unchanged.
        Hit(c, player ? PlayerController.Instance.gameObject : new GameObject("X"));
        Assert.Equal(saved, IngameTutorial.GetState(T.KEYS));
    }

    [Fact]
    public void OldTriggerFinishesForPlayerTagAndIsDroppedOnceFinished()
    {
        Start();
        var t = new GameObject("T").AddComponent<IngameTutorialTrigger>();
        Engine.Frame();
        // An object that is not the player leaves the trigger in place; the player destroys it and
        // finishes DIG.
        Hit(t, new GameObject("X"));
        Assert.True(t);
        Hit(t, PlayerController.Instance.gameObject);
        Assert.False(t);
        Assert.Equal(S.FINISHED, OldIngameTutorial.GetKey(OldIngameTutorialTypes.DIG));
        t = new GameObject("T2").AddComponent<IngameTutorialTrigger>();
        Engine.Frame();
        // A trigger created once DIG is finished destroys itself after one frame.
        Assert.False(t);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void ALoadedLocationShowsTheOldHintOnlyWhileItsTutorialIsUnfinished(bool finished)
    {
        GameRun.Logo();
        if (finished)
            OldIngameTutorial.FinishTutorial(OldIngameTutorialTypes.DIG);
        Singleton<LevelController>.Instance.LoadCurrentLevel();
        GameRun.WaitLoaded();
        // The first hint shows only while DIG is unfinished.
        Assert.Equal(!finished, OldIngameTutorial.instance.hints[0].activeSelf);
    }

    [Fact]
    public void MagnetRegistersOnceAndIsFoundByTypeAndState()
    {
        Start();
        Func<T, S, object> m = IngameTutorialArrowMagnet.GetMagnet;
        var q = Scenes.Child<Transform>(new GameObject("P"), "Q").gameObject;
        var a = Scenes.Child<IngameTutorialArrowMagnet>(q, "A");
        var b = Scenes.Child<IngameTutorialArrowMagnet>(q, "B");
        a.type = b.type = T.SLEEP;
        a.state = S.FINISHED;
        // Disabling and re-enabling must not register the magnet twice.
        a.gameObject.SetActive(false);
        a.gameObject.SetActive(true);
        Assert.Same(a, m(T.SLEEP, S.FINISHED));
        // b keeps the default state, which the lookup matches as NOT_STARTED.
        Assert.Same(b, m(T.SLEEP, S.NOT_STARTED));
        Assert.Null(m(T.DIG, S.FINISHED));
        UnityEngine.Object.Destroy(a.gameObject);
        Assert.Null(m(T.SLEEP, S.FINISHED));
        // A magnet under another parent is destroyed, so only the root-level d is found for DIG
        // until it is destroyed too.
        var c = Scenes.Child<IngameTutorialArrowMagnet>(new GameObject("R"), "C");
        var d = new GameObject("D").AddComponent<IngameTutorialArrowMagnet>();
        c.type = d.type = T.DIG;
        UnityEngine.Object.Destroy(c.gameObject);
        Assert.Same(d, m(T.DIG, S.NOT_STARTED));
        UnityEngine.Object.Destroy(d.gameObject);
        Assert.Null(m(T.DIG, S.NOT_STARTED));
    }

    [Theory]
    [InlineData(3, 4, 53.13f)]
    [InlineData(-3, -4, -126.87f)]
    public void ArrowStandsRangeFromTheDogAndTurnsToTheTarget(float x, float y, float z)
    {
        Start();
        var d = DogBehaviour.DOG_POS_IN_CURRENT_FRAME;
        var v = new Vector3(x, y, 0);
        var t = new GameObject("T").transform;
        t.position = d + v;
        var go = Off("Arrow");
        go.AddComponent<RectTransform>();
        var a = go.AddComponent<IngameTutorialScreenArrow>();
        // For a target 5 units away in direction (3, 4), a range of 2 puts the arrow at d + v *
        // 0.4, and 2 * asin of the rotation's z gives atan2(4, 3), 53.13 degrees, or -126.87 for
        // (-3, -4).
        a.range = 2;
        a.Show(t);
        Assert.Equal(0, (d + v * .4f - go.transform.position).magnitude, 4);
        Assert.Equal(z, 2 * MathF.Asin(go.transform.localRotation.z) * Mathf.Rad2Deg, 1);
    }

    [Fact]
    public void ComicsWindowShowsThroughTheLightAndCloses()
    {
        var ev = Start();
        var ic = InterfaceController.instance;
        // The comics_2 pref makes the second comic available and leaves the first not available.
        PlayerPrefs.SetInt("comics_2", 1);
        var w = LevelChangeWindow.Instance;
        var go = w.gameObject;
        w.Show();
        // Show activates the window only after a delay.
        Assert.False(go.activeSelf);
        GameRun.RunUntil(() => go.activeSelf);
        Engine.Frame();
        Assert.Equal(new[] { false, true }, Array.ConvertAll(w.elements, e => e.available));
        Assert.Equal(400, w.comicsesLayout.padding.left);
        Assert.Equal(800, w.comicsesLayout.spacing);
        foreach (var p in new[] { .005f, .5f })
        {
            w.OnStartDrag(null);
            w.scrollRect.horizontalNormalizedPosition = p;
            w.OnEndDrag(null);
            // Ending a drag at position 0.005 plays no sound, while 0.5 plays SWIPE.
            Assert.Equal(p > .01f, Snd(true) == "SWIPE");
        }
        w.Hide();
        // Hiding twice still fires OnWindowHide only once.
        w.Hide();
        GameRun.RunUntil(() => !go.activeSelf);
        Assert.Equal(1, ev.hide);
        w.Show();
        GameRun.RunUntil(() => go.activeSelf);
        Time.timeScale = 0;
        ic.UniversalAlertWindow.gameObject.SetActive(true);
        // An application pause hides the window, sets time back to 1 and closes the universal
        // alert.
        Engine.Send(go, "OnApplicationPause", true);
        Assert.False(go.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(ic.UniversalAlertWindow.gameObject.activeSelf);
    }
}
