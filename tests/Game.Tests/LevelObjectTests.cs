/*
 * Exercises single level objects inside a loaded location or the logo scene. These cover the
 * portal cloud, hidden items watched by the light controller, the flickering lighter, template
 * item spawning, bullets, camera colour, talking and throwing characters, menu buttons, the
 * sign-out button and the log handler. Most tests create an object inactive through Off, fill its
 * fields, activate it, and drive it with Engine.Frame or with Engine.Send, which delivers a named
 * message such as OnTriggerEnter2D to the object. Assertions read back active objects, played
 * animation states, controller singletons and captured log messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class LevelObjectTests
{
    /// <summary>
    /// Trigger handlers receive a collider on the player's object, as if the player touched them.
    /// </summary>
    static Collider2D Dog() => Singleton<PlayerController>.Instance.gameObject.AddComponent<Collider2D>();

    /// <summary>
    /// The object starts inactive so the test can set the component's fields before SetActive(true)
    /// starts it.
    /// </summary>
    static T Off<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static PortalController PC => Singleton<PortalController>.Instance;

    static PortalCloudBehaviour Cloud()
    {
        GameRun.ToLocation();
        var c = PC.cloud;
        // All three animations start hidden, so each case sees only what the trigger turns on.
        foreach (var a in new[] { c.animQuestion, c.animNotFull, c.animFull }) a.gameObject.SetActive(false);
        c.gameObject.SetActive(true);
        return c;
    }

    /// <summary>
    /// Nothing dug shows the question animation and some parts dug show the not-full one. All parts
    /// on the last location show the full one. All parts with a next location still ahead show
    /// none, which is shown = −1.
    /// </summary>
    [Theory]
    [InlineData(0, 0, false, 0)]
    [InlineData(1, 0, false, 1)]
    [InlineData(3, 3, true, 2)]
    [InlineData(3, 3, false, -1)]
    public void CloudShowsPartsState(int dug, int got, bool last, int shown)
    {
        var c = Cloud();
        var anims = new[] { c.animQuestion, c.animNotFull, c.animFull };
        (PC.diggedParts, PC.collectedParts) = (dug, got);
        var loc = LevelController.currentLevelData;
        var next = loc.nextLocationData;
        // Clearing nextLocationData makes this the last location only while the trigger runs. It
        // is put back right after so the loaded level stays intact.
        if (last) loc.nextLocationData = null;
        Engine.Send(c.gameObject, "OnTriggerEnter2D", Dog());
        loc.nextLocationData = next;
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i == shown, anims[i].gameObject.activeSelf);
            // Only the shown animation has played "CloudAnim"; the others have played nothing.
            Assert.Equal(i == shown ? "CloudAnim" : null, anims[i].playedState);
        }
        Engine.Send(c.gameObject, "OnTriggerExit2D", Dog());
        if (shown >= 0) Assert.Equal("CloudAnimReverse", anims[shown].playedState);
    }

    [Fact]
    public void PartsChangeRefreshCloud()
    {
        var c = Cloud();
        Engine.Send(c.gameObject, "OnTriggerEnter2D", Dog());
        // Changing the parts while the player is inside refreshes the cloud at once. Going from 0
        // dug to 1 dug reverses the question animation and plays the not-full one.
        PC.SetParts(1, 0);
        Assert.Equal("CloudAnimReverse", c.animQuestion.playedState);
        Assert.Equal("CloudAnim", c.animNotFull.playedState);
        // A newly added portal behaviour is expected to become the singleton instance.
        Assert.Same(new GameObject("P").AddComponent<LevelPortalBehaviour>(), Singleton<LevelPortalBehaviour>.Instance);
    }

    [Theory]
    [InlineData(StatesItemBehaviour.HIDDEN, true)]
    [InlineData(StatesItemBehaviour.FOUND, false)]
    public void HiddenItemOnScreenIsWatched(StatesItemBehaviour state, bool watched)
    {
        GameRun.ToLocation();
        var item = Off<ItemBehaviour>("Item");
        item.state = state;
        var r = item.SpriteRenderer = Scenes.Child<SpriteRenderer>(item.gameObject, "Sprite");
        r.gameObject.AddComponent<ItemLightTrigger>();
        // Visibility is set while the object is still inactive. After activation and one frame, a
        // hidden item is expected to be watched and a found one not.
        r.isVisible = true;
        item.gameObject.SetActive(true);
        Engine.Frame();
        var looked = Singleton<LightController>.Instance.lookItems;
        Assert.Equal(watched, looked.Contains(item));
        // Visibility changes take effect with no frame in between: hiding removes the item, and
        // showing adds it back only when it is hidden.
        r.isVisible = false;
        Assert.DoesNotContain(item, looked);
        r.isVisible = true;
        Assert.Equal(watched, looked.Contains(item));
    }

    [Fact]
    public void FireFlickersWhileLightIsOn()
    {
        GameRun.ToLocation();
        var l = Off<LightFault>("Lighter").gameObject.AddComponent<LighterBehaviour>();
        // There are three fire sprites, and the fire counts as dim while any of them has alpha
        // below 1.
        l.fireEffect = Enumerable.Range(0, 3).Select(i => Scenes.Child<SpriteRenderer>(l.gameObject, "Fire").gameObject).ToList();
        l.gameObject.SetActive(true);
        var (starts, ends) = (new List<float>(), new List<float>());
        bool dim = false;
        // Steps of 0.05 s run to 30 s, with the lighter enabled only for the first 20 s. starts
        // and ends record when the fire turns dim and when it turns bright again.
        for (float t = 0.05f; t < 30; t += 0.05f)
        {
            l.enabled = t < 20;
            Engine.Frame(0.05f);
            bool d = l.fireEffect.Any(f => f.GetComponent<SpriteRenderer>().color.a < 1);
            if (d != dim) (dim ? ends : starts).Add(t);
            dim = d;
        }
        Assert.InRange(starts[0], 1.5f, 2.6f);
        // At least five dims start while the light is on, at most one starts after it goes off,
        // and every dim has an end.
        Assert.True(starts.Count(s => s < 20) >= 5 && starts.Count(s => s > 20) <= 1 && ends.Count == starts.Count);
        // The loop starts at 1, so each dim except the last is checked to last 0.7–0.95 s. Each
        // gap from one dim's end to the next dim's start is checked to be 1.45–2.65 s.
        for (int i = 1; i < starts.Count; i++)
        {
            Assert.InRange(ends[i - 1] - starts[i - 1], 0.7f, 0.95f);
            Assert.InRange(starts[i] - ends[i - 1], 1.45f, 2.65f);
        }
    }

    [Fact]
    public void TemplateSpawnsItemIntoBlock()
    {
        GameRun.Logo();
        var uni = Off<UniLocationData>("UniLocation7");
        var d = Scenes.Child<PreCreatedLocationData>(uni.gameObject, "Pre");
        (d.SaveID, d.SceneName, d.Width, d.Height) = (7, "Meadow", 20, 100);
        d.graphicPack = d.gameObject.AddComponent<LocationGraphicPack>();
        var item = Scenes.Child<LocationItemData>(uni.gameObject, "Bone");
        item.gameObject.AddComponent<GuidForObject>().guid = "bone";
        d.template = new GenerateTemplate();
        // i = 3.7 is expected in block (3, 5), not (4, 5). i = 25 lies past the width of 20, which
        // is expected to log "No block for item bone" instead of spawning the item.
        foreach (var i in new[] { 3.7f, 25 }) d.template.entries.Add(new GenerateTemplate.Entry { item = item, i = i, j = 5 });
        uni.locations = new[] { new LocationVersionEntry { location = d, version = new List<PlatformVersionEntry> { new PlatformVersionEntry() } } };
        // The location is registered as a resource with id 7 and stored as the saved location, in
        // the same parameter GameRun.ToLocation writes, so LoadCurrentLevel loads it.
        Resources.Register(Scenes.LocationsFolder + 7, uni);
        Singleton<DBController>.Instance.AddObject(new DBParametrData(5200, 0) { IntValue = 7 }, false);
        // Loading runs inside Logs so the spawn message is captured.
        var logs = GameRun.Logs(() =>
        {
            Singleton<LevelController>.Instance.LoadCurrentLevel();
            GameRun.WaitLoaded();
        });
        Assert.Equal("bone", MapController.getBC(3, 5).itemGUID);
        Assert.Null(MapController.getBC(4, 5).itemGUID);
        Assert.Contains("No block for item bone", logs);
    }

    [Theory]
    [InlineData(BulletType.POISON, 70, false)]
    [InlineData(BulletType.FREEZE, 100, true)]
    public void BulletPoisonsOrFreezes(BulletType type, int health, bool frozen)
    {
        GameRun.ToLocation();
        var b = new GameObject("Bullet").AddComponent<PoisonBullet>();
        b.rb = b.gameObject.AddComponent<Rigidbody2D>();
        (b.bulletType, b.damageValue, b.timeActive, b.speedMove, b.moveVector) = (type, -30, 2, 5, new Vector2(6, 8));
        Engine.Frame();
        Assert.Equal(new Vector2(3, 4), b.rb.velocity);
        Engine.Send(b.gameObject, "OnTriggerEnter2D", Dog());
        // Unity objects compare equal to null once destroyed, so this checks that hitting the
        // player destroys the bullet.
        Assert.True(b == null);
        // Poison applies damage −30, giving the expected 70; freeze leaves health at 100.
        Assert.Equal(health, Singleton<HealthController>.Instance.health);
        // After 1.8 s of frames, freeze is active only for the freeze bullet. Another 0.3 s passes
        // timeActive 2, and by then every buff is gone.
        Engine.Frames(3, 0.6f);
        Assert.Equal(frozen, Singleton<BuffController>.Instance.IsBuffActive(BuffType.FREEZE));
        Engine.Frame(0.3f);
        Assert.Empty(Singleton<BuffController>.Instance.buffs);
    }

    [Fact]
    public void CameraTakesLocationColour()
    {
        GameRun.ToLocation(1);
        var cam = Resources.FindObjectsOfTypeAll<LocationBGColorChanger>()[0].GetComponent<Camera>();
        Assert.Equal(new Color(0.2f, 0.5f, 0.3f), cam.backgroundColor);
    }

    [Fact]
    public void ManTalksWithRandomClip()
    {
        GameRun.Logo();
        var m = Off<ManAudioController>("Man");
        m.sounds = new[] { AudioTypes.CLICK, AudioTypes.SWIPE };
        Scenes.Fill(m);
        m.source.enabled = false;
        m.gameObject.SetActive(true);
        // heard is lazy, so the 30 trigger sends run when Distinct enumerates it inside the
        // assertion, before isPlaying is read. Both clips are expected to have been picked at
        // least once.
        var heard = Enumerable.Range(0, 30).Select(i =>
        {
            Engine.Send(m.gameObject, "OnTriggerEnter2D", Off<Collider2D>("Dog"));
            return m.source.clip.name;
        });
        Assert.Equal("CLICK SWIPE", string.Join(" ", heard.Distinct().OrderBy(n => n)));
        Assert.True(m.source.isPlaying);
        Assert.Equal("Talk", m.man.animator.playedState);
    }

    [Fact]
    public void MenuManThrowsAndDrops()
    {
        GameRun.Logo();
        var w = Resources.FindObjectsOfTypeAll<MainMenuWindow>()[0];
        var man = new GameObject("Man").AddComponent<MainMenuWindowMan>();
        man.window = w;
        // Throw is expected to set the menu window item's velocity to (2, 3), and Drop to stop it.
        Engine.Send(man.gameObject, "Throw");
        Assert.Equal(new Vector2(2, 3), w.item.velocity);
        Engine.Send(man.gameObject, "Drop");
        Assert.Equal(Vector2.zero, w.item.velocity);
    }

    [Fact]
    public void MoreGamesOpensUrl()
    {
        GameRun.Logo();
        var b = Off<MoreGamesButton>("MoreGames");
        Scenes.Fill(b);
        b.privacyButton.SetActive(true);
        b.gameObject.SetActive(true);
        Engine.Frame();
        // Once started, the button shows the info button and hides the privacy button, which was
        // active before.
        Assert.True(b.infoButton.activeSelf && !b.privacyButton.activeSelf);
        b.Click();
        Assert.Equal(PausePanel.MORE_GAMES_URL, Application.openedUrl);
    }

    static LogoutButton Logout()
    {
        var b = Off<LogoutButton>("Logout");
        Scenes.Fill(b);
        // The hide animation gets a 0.5 s clip for the buttons to play on sign-out.
        Scenes.Clips(b.anim, ("FBLogouHideButtonAnim", 0.5f));
        return b;
    }

    [Fact]
    public void LogoutOnlyWhileSignedIn()
    {
        GameRun.ToLocation();
        var p = PlayGamesPlatform.Instance;
        p.SignOut();
        var (a, b) = (Logout(), Logout());
        // b is never activated, so its button can only follow a through outButtons.
        a.outButtons.Add(b);
        a.button.SetActive(true);
        a.gameObject.SetActive(true);
        // While signed out, the button hides and element stays enabled.
        Assert.True(!a.button.activeSelf && a.element.enabled);
        p.SignInForTest();
        // Signing in takes effect once the game resumes: both buttons show and element is
        // disabled.
        Engine.Pause(false);
        Assert.True(a.button.activeSelf && b.button.activeSelf && !a.element.enabled);
        // The click signs out, plays the hide animation on both buttons and stores no_acc = 1.
        // Pausing afterwards hides both buttons.
        a.OnClick();
        Assert.False(p.localUser.authenticated);
        Assert.True(a.anim.isPlaying && b.anim.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("no_acc"));
        Engine.Pause(true);
        Assert.False(a.button.activeSelf || b.button.activeSelf);
    }

    [Fact]
    public void HandleLogWritesDebugLog()
    {
        GameRun.Logo();
        var h = new GameObject("Log").AddComponent<LogOutputHandler>();
        var logs = GameRun.Logs(() =>
        {
            Log.Info(h, "old");
            LogOutputHandler.HandleLog("lost key");
        });
        Assert.Same(h, LogOutputHandler.instance);
        // Of the two messages, only the one passed to HandleLog is expected in the log; the
        // Log.Info message is not.
        Assert.Equal(new[] { "lost key" }, logs.Where(m => m.Contains("old") || m.Contains("lost")));
    }
}
