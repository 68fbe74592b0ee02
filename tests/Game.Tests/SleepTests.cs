/*
 * Tests SleepController in a loaded location: sleeping in the house from the button, sleeping in
 * place when the app pauses, crediting energy for saved sleep time on resume, waking by rewarded
 * ad, and the conditions that block sleep. Go loads the location and sets a known energy value,
 * and Row writes the DB rows 1100 and 1200 that the sleep restore reads. Several tests set static
 * flags or DB rows before pausing, so each one arranges that state before calling Engine.Pause.
 */
using System;
using Ads;
using Notifications;
using UnityEngine;
using Xunit;

public class SleepTests
{
    static SleepController S => Singleton<SleepController>.Instance;
    static EnergyController E => Singleton<EnergyController>.Instance;
    static SoundsController Snd => SoundsController.instance;

    /// <summary>
    /// Energy is set after loading so that the location start does not overwrite it.
    /// </summary>
    static SleepController Go(float energy)
    {
        GameRun.ToLocation();
        E.energy = energy;
        return S;
    }

    static bool On(Component c) => c.gameObject.activeInHierarchy;

    /// <summary>
    /// sec shifts the timestamp from UnbiasedTime now; for example -100 dates the row 100 seconds
    /// in the past.
    /// </summary>
    static void Row(int id, bool b, int sec = 0) => Singleton<DBController>.Instance.AddObject(
        new DBParametrData(id, 0) { BoolValue = b, DateTimeValue = UnbiasedTime.UtcNow().AddSeconds(sec) }, false);

    /// <summary>
    /// Adds each event's count only for SLEEP_UNDERGROUND progress; all other types add 0.
    /// </summary>
    class Ach : ExEvent.EventBehaviour
    {
        public int n;

        [ExEvent.ExEventHandler(typeof(AchievementEvents.OnProgressAdd))]
        void Add(AchievementEvents.OnProgressAdd e) => n += e.type == AchievementConditionTypes.SLEEP_UNDERGROUND ? e.count : 0;
    }

    [Fact]
    public void HouseSleepShowsTheHouseStickersAndWakeUpTakesThemAway()
    {
        var s = Go(50);
        int n = 0;
        Action h = () => n++;
        SleepController.OnSleep += h;
        ItemPanelController.blockAnything = true;
        // Refused while ItemPanelController.blockAnything is set, so OnSleep fires once across
        // both calls.
        s.SleepFromButton();
        Assert.False(s.IsSleeping);
        ItemPanelController.blockAnything = false;
        s.SleepFromButton();
        SleepController.OnSleep -= h;
        Assert.Equal(1, n);
        Assert.True(Snd.idleSource.isPlaying);
        // After 31 frames the house sleep is set up: the dog's stop reason is Sleep, the top panel
        // is hidden, and the house buttons and energy timer are shown without the ad kennel or buy
        // buttons.
        Engine.Frames(31);
        Assert.True(s.IsSleeping && s.IsSleepingHouse);
        Assert.Equal(DogStopReason.Sleep, DogBehaviour.instance.stopReason);
        Assert.Equal(0, InterfaceController.instance.topPanel.alpha);
        Assert.True(On(s.Button) && On(s.awesomeButton) && On(s.UnlimEnergyButton) && On(E.timerResp));
        Assert.False(On(s.sleepADKennel) || On(s.SleepEnergyBuyButtons[0]));

        // WakeUp undoes each of these after another 31 frames.
        s.WakeUp();
        Engine.Frames(31);
        Assert.False(s.IsSleeping || On(s.Button) || On(s.awesomeButton) || On(s.UnlimEnergyButton) || On(E.timerResp));
        Assert.Null(DogBehaviour.instance.stopReason);
        Assert.Equal(1, InterfaceController.instance.topPanel.alpha);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void ResumeCreditsEnergyForTheSavedSleepTime(bool loaded)
    {
        var s = Go(10);
        // Row 1100 is true and 100 seconds old, and row 1200 is false; the test expects sleep in
        // place, not in the house.
        Row(1100, true, -100);
        Row(1200, false);
        E.loaded = loaded;
        Engine.Pause(false);
        Assert.True(s.IsSleeping);
        Assert.False(s.IsSleepingHouse);
        // With E.loaded the 10 energy for the 100 seconds is added at once; otherwise energy stays
        // at 10 and the 10 waits in AddEnergyInNextTimerIteration.
        Assert.Equal(loaded ? 20 : 10, E.energy, 3);
        Assert.Equal(loaded ? 0 : 10, E.AddEnergyInNextTimerIteration, 3);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void RewardedAdGivesAQuarterOfEnergyAndWakesOnlyWhenWatched(bool watched)
    {
        var s = Go(10);
        Engine.Pause(true);
        // The flag decides whether the ad counts as watched, as the Awarded value in the log
        // shows.
        AdNetwork.MakeReady(watched);
        Engine.Frames(31);
        Assert.True(On(s.sleepADKennel));
        Assert.Contains("Event VIDEO_SHOW: Awarded=" + watched, GameRun.Logs(s.ShowAd));
        // A watched ad raises energy from 10 to 35, adding 25, and wakes the dog; an unwatched one
        // changes nothing.
        Assert.Equal(watched ? 35 : 10, E.energy, 3);
        Assert.Equal(!watched, s.IsSleeping);
    }

    [Fact]
    public void PauseSleepsTheDogWhereItStandsThenTheSaveAndThePushFollow()
    {
        var s = Go(10);
        Engine.Pause(true);
        Assert.True(s.IsSleeping);
        Assert.False(s.IsSleepingHouse);
        // Pausing schedules exactly one local notification, 900 seconds ahead.
        Assert.Equal(900, Assert.Single(LocalNotifications.Scheduled).seconds);
        Engine.Frames(310);
        // With no ad made ready, after 310 frames both energy buy buttons are shown instead of the
        // ad kennel.
        Assert.True(On(s.SleepEnergyBuyButtons[0]) && On(s.SleepEnergyBuyButtons[1]));
        Assert.False(On(s.sleepADKennel));
        var db = Singleton<DBController>.Instance;
        var d = db.GetParamData(1100, 0);
        Assert.True(d.BoolValue);
        // The save of row 1100 is stamped with the pause time, within 5 seconds of now.
        Assert.InRange((UnbiasedTime.UtcNow() - d.DateTimeValue).TotalSeconds, 0, 5);
        Assert.False(db.GetParamData(1200, 0).BoolValue);
    }

    [Fact]
    public void PauseSavesTheSleepWithItsTimeSoResumeCreditsOnlyTheTimeAway()
    {
        Go(10);
        // The old row is 100 seconds in the past; each pause rewrites it with the current time, so
        // resume credits nothing and energy stays at 10 over both cycles.
        Row(1100, false, -100);
        for (int i = 0; i < 2; i++)
        {
            Engine.Pause(true);
            Assert.True(Singleton<DBController>.Instance.GetParamData(1100, 0).BoolValue);
            Engine.Pause(false);
            Assert.Equal(10, E.energy, 3);
        }
    }

    [Fact]
    public void TheAutosaveKeepsTheEnergyForTheNextLocation()
    {
        Go(10);
        Singleton<LevelController>.Instance.GoToNextLocation();
        GameRun.WaitLoaded();
        Assert.Equal(10, E.energy, 3);
    }

    [Fact]
    public void TheFirstLocationOfASessionRestoresTheSavedHouseSleep()
    {
        GameRun.Logo();
        // Both rows are true, and loading the first level of the session restores sleep in the
        // house with its button.
        Row(1100, true, -100);
        Row(1200, true);
        Singleton<LevelController>.Instance.LoadCurrentLevel();
        GameRun.WaitLoaded();
        Assert.True(S.IsSleeping && S.IsSleepingHouse && On(S.Button));
    }

    [Theory, InlineData(true), InlineData(false)]
    public void SleepWhereTheDogStandsUndergroundCountsTheAchievement(bool sound)
    {
        var s = Go(50);
        var a = new GameObject("A").AddComponent<Ach>();
        // The dog is moved to the origin before sleeping in place.
        DogBehaviour.instance.transform.position = Vector3.zero;
        s.FinishBlockedSleep(sound);
        Assert.True(s.IsSleeping);
        Assert.False(s.IsSleepingHouse);
        // The sound flag only decides whether the idle source plays; the SleepIdle animation and
        // one achievement count happen either way.
        Assert.Equal("SleepIdle", DogBehaviour.instance.dogAnimator.currentAnimation);
        Assert.Equal(sound, Snd.idleSource.isPlaying);
        Assert.Equal(1, a.n);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void NoSleepInTheAirOrWhenDead(bool dead)
    {
        var s = Go(50);
        // A true DEATH_PARAM row or an ungrounded dog blocks both FinishBlockedSleep and sleeping
        // on pause.
        if (dead)
            Row(DeathContoller.DEATH_PARAM, true);
        else
            DogBehaviour.instance.grounded = false;
        s.FinishBlockedSleep(true);
        Assert.False(s.IsSleeping);
        Engine.Pause(true);
        Assert.False(s.IsSleeping);
        // A notification is still scheduled in the air but none when the dog is dead.
        Assert.Equal(dead, LocalNotifications.Scheduled.Count == 0);
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
    public void PauseLeavesTheDogAwakeWhileSomethingElseOwnsTheScreen(int c)
    {
        var s = Go(50);
        // Each case makes exactly one of four screen owners active.
        SocialWindowsController.IS_FB_OPENED = c == 0;
        SocialWindowsController.instance.IS_SOCIAL_OPENED = c == 1;
        Singleton<FrameTutorialController>.Instance.window.SetActive(c == 2);
        LoadingScreen.IS_LOADING_NOW = c == 3;
        Engine.Pause(true);
        // The static flags are cleared again so they do not carry over; IS_SOCIAL_OPENED and the
        // tutorial window are instance state of this scene.
        SocialWindowsController.IS_FB_OPENED = LoadingScreen.IS_LOADING_NOW = false;
        Assert.False(s.IsSleeping);
    }

    [Fact]
    public void HouseBlinkPlaysTheBlinkOnce()
    {
        var s = Go(50);
        Time.timeScale = 1; // nothing in src restores game time after loading sets it to 0
        s.HouseBlink();
        Assert.True(s.buttonAnimation["RespButtonBlink"].enabled);
        Engine.Frames(31);
        // The blink is enabled at once and finishes within 31 frames.
        Assert.False(s.buttonAnimation.isPlaying);
    }
}
