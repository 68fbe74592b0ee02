/*
 * Follows the game's start and location loading from the logo scene. This covers the splash movie
 * and controllers, the licence error window, the loading screen, autosave of the current location,
 * moving between locations and restarting on the same save. Tests read and write saved parameters
 * through Saved and Put, start loading with LoadCurrentLevel or the location-change methods, and
 * wait for the loading screen through GameRun.WaitLoaded. Other tests check the wall copies, the
 * choice among platform versions of a location, additive locations after a death, and unknown
 * location ids.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests
{
    static DBController Db => Singleton<DBController>.Instance;
    static LevelController Level => Singleton<LevelController>.Instance;
    /// <summary>
    /// The saved location id, in the same parameter GameRun.ToLocation writes; it is null until
    /// something stores it.
    /// </summary>
    static int? Saved => Db.GetParamData(5200, 0)?.IntValue;

    /// <summary>
    /// Stores value and flag in parameter id at index 0.
    /// </summary>
    static void Put(int id, int value, bool flag = false) =>
        Db.AddObject(new DBParametrData(id, 0) { IntValue = value, BoolValue = flag }, false);

    static void Load()
    {
        Level.LoadCurrentLevel();
        GameRun.WaitLoaded();
    }

    [Fact]
    public void LogoPlaysTheMovieThenTurnsOnTheControllersAndTheMenu()
    {
        GameRun.Logo();

        Assert.Equal("Splash_NorvaRio_S.mp4", Handheld.lastMovie);
        Assert.True(Db.gameObject.activeInHierarchy);
        Assert.True(Resources.FindObjectsOfTypeAll<MainMenuWindow>()[0].enabled);
        Assert.False(Resources.FindObjectsOfTypeAll<LogoVideoController>()[0].gameObject.activeSelf);
    }

    [Fact]
    public void RefusedLicenceShowsTryAgainWhichChecksAgainAndIsRefusedAgain()
    {
        GameRun.Logo();
        var w = ALMLLogic.instance.errorWindow;
        // The licence check is expected to fail here, which opens the window with a retry button.
        GameRun.RunUntil(() => w.gameObject.activeSelf);
        Assert.Equal("Try again", w.buttonText.text);
        Assert.Contains("licence check failed", w.message.text);

        // The message is cleared so that its return after the click shows a new check ran and
        // failed again, without quitting.
        w.message.text = "";
        w.OnClickButton();
        Engine.Frames(60);

        Assert.True(w.gameObject.activeSelf);
        Assert.Contains("licence check failed", w.message.text);
        Assert.Equal("Try again", w.buttonText.text);
        Assert.False(Application.quitRequested);
    }

    [Fact]
    public void ErrorThatClosesOnClickQuits()
    {
        GameRun.Logo();
        var w = ALMLLogic.instance.errorWindow;
        // Passing true makes the button close the game: its text becomes "OK" and the click
        // requests a quit.
        w.ShowError("No licence", true);
        Assert.Equal("OK", w.buttonText.text);

        w.OnClickButton();

        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LoadingScreenBringsTheSavedLocationInAndShowsFullProgress()
    {
        GameRun.ToLocation(savedLocation: 1);

        Assert.Equal(1, LevelController.currentLevelData.SaveID);
        Assert.Equal("Forest", LevelController.currentLevelData.SceneName);
        // Full progress shows as the text "100%" and a fill amount of 1.
        Assert.Equal("100%", LoadingScreen.instance.loaderProgressText.text);
        Assert.Equal(1f, LoadingScreen.instance.loaderProgress.fillAmount);
        Assert.NotNull(Singleton<SleepController>.Instance);
    }

    [Fact]
    public void FirstLoadShowsAnAdviceColoursTheCameraAndStartsAutosave()
    {
        GameRun.Logo();
        Level.LoadCurrentLevel();
        // One frame into the load, the progress text must match one of the Advices lines of the
        // English file, whose lines read "key = text".
        Engine.Frame();
        var file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "en.txt");
        var advices = File.ReadAllLines(file).Where(l => l.StartsWith("Advices.")).Select(l => l.Split(" = ")[1]);
        Assert.Contains(LoadingScreen.instance.progressText.text, advices);

        GameRun.WaitLoaded();
        var camera = Resources.FindObjectsOfTypeAll<LocationBGColorChanger>()[0].GetComponent<Camera>();
        Assert.Equal(new Color(0.5f, 0.8f, 1f), camera.backgroundColor);
        // Nothing is saved right after loading; 400 frames later the autosave is expected to have
        // stored location 0.
        Assert.Null(Saved);

        Engine.Frames(400);

        Assert.Equal(0, Saved);
    }

    [Fact]
    public void AResumeWhileLoadingLeavesGameTimeFrozen()
    {
        GameRun.Logo();
        Level.LoadCurrentLevel();
        GameRun.RunUntil(() => PausePanel.Instance != null);
        // A pause followed by a resume during loading must not restore Time.timeScale, which stays
        // 0.
        Engine.Pause(true);
        Engine.Pause(false);
        Assert.True(LoadingScreen.IS_LOADING_NOW);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ChangingLocationGoesThroughTheLaterLoadAndTheNextStartBeginsThere()
    {
        GameRun.ToLocation(savedLocation: 1);
        var top = TopObjectRegistrator.Instance.gameObject;

        Level.GoToNextLocation();
        GameRun.WaitLoaded();

        // The previous location's top object is destroyed, the flag shows this is no longer the
        // session's first location, and 0 is already stored.
        Assert.False(top);
        Assert.False(LoadingScreen.CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION);
        Assert.Equal("Meadow", LevelController.currentLevelData.SceneName);
        Assert.Equal(0, Saved);

        Level.GoToLocation(100);
        GameRun.WaitLoaded();
        Assert.Equal("Chest", LevelController.currentLevelData.SceneName);

        // The restart is done by hand instead of through GameRun.Logo, which would switch to a new
        // save folder, so the load is expected to resume at location 100.
        var save = Application.persistentDataPath;
        GameRun.Reset();
        Application.persistentDataPath = save;
        SceneManager.LoadScene("Logo");
        GameRun.RunUntil(() => SceneChanger.instance != null);
        Load();

        Assert.Equal(100, LevelController.currentLevel);
    }

    [Fact]
    public void WallsAreCopiedDownBothSidesAndAlongTheBottom()
    {
        GameRun.ToLocation();
        var walls = Singleton<AdminWallController>.Instance;
        var copies = walls.transform.Cast<Transform>().GroupBy(t => t.name).ToDictionary(g => g.Key, g => g.Count());

        // Expected: 21 copies down each side, 5 along the bottom, and the right wall at x = 20.
        Assert.Equal(21, copies["LeftWall(Clone)"]);
        Assert.Equal(21, copies["RightWall(Clone)"]);
        Assert.Equal(5, copies["DownWall(Clone)"]);
        Assert.Equal(20, walls.RightWall.transform.position.x);
    }

    /// <summary>
    /// The entries are A at Google Play version 1, B at version 2 and C on the App Store at 0. A
    /// stored value of 0 picks none, because C's platform never counts. 1 picks A, and both 2 and 5
    /// pick B.
    /// </summary>
    [Theory]
    [InlineData(0, null)]
    [InlineData(1, "A")]
    [InlineData(2, "B")]
    [InlineData(5, "B")]
    public void LocationVersionIsTheLastAtOrBelowTheGameOnesWithoutGooglePlayNever(int game, string picked)
    {
        GameRun.Logo();
        Put(100, game);
        var uni = new GameObject("Uni").AddComponent<UniLocationData>();
        uni.locations = new[] { Entry("A", Platforms.GOOGLE_PLAY, 1), Entry("B", Platforms.GOOGLE_PLAY, 2), Entry("C", Platforms.APP_STORE, 0) };

        Assert.Equal(picked, uni.location?.SceneName);
    }

    static LocationVersionEntry Entry(string scene, Platforms platform, int version)
    {
        var data = new GameObject(scene).AddComponent<LocationData>();
        data.SceneName = scene;
        var v = new PlatformVersionEntry { platform = platform, version = version };
        return new LocationVersionEntry { location = data, version = new List<PlatformVersionEntry> { v } };
    }

    [Theory]
    [InlineData(false, 100)]
    [InlineData(true, 1)]
    public void AdditiveLocationReportsItsNextAsMainAndIsSkippedAfterADeath(bool dead, int loaded)
    {
        GameRun.Logo();
        // With saved location 100, a false death flag loads 100 itself and a set flag loads 1. The
        // main level reads 1 in both cases.
        Put(DeathContoller.DEATH_PARAM, 0, dead);
        Put(5200, 100);

        Load();

        Assert.Equal(loaded, LevelController.currentLevel);
        Assert.Equal(1, LevelController.currentMainLevel);
    }

    [Fact]
    public void UnknownLocationIdsThrow()
    {
        GameRun.Logo();
        Put(5200, 999);

        // Init rejects a saved id with no matching location by throwing with this message.
        var e = Assert.Throws<Exception>(() => Level.Init());
        Assert.StartsWith("Have no level to load", e.Message);
        Assert.Throws<NullReferenceException>(() => Level.GoToLocation(999));
    }
}
