/*
 * Tracks whether the dog sleeps, in its house or outside it, and drives the sleep UI, sounds,
 * animations and energy gain from that state. The IsSleeping setter is the hub: Sleep,
 * FinishBlockedSleep and Init set it true, and WakeUp sets it false. Setting it raises the static
 * events and starts a half-second coroutine that shows or hides the kennel, energy and ad buttons.
 * Save stores the sleep flag with a timestamp and the house flag as two DB parameters. Init reads
 * them back after a load or resume and credits energy for the elapsed seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class SleepController : Singleton<SleepController>
{
    public KennelSticker Button;

    public KennelSticker UnlimEnergyButton;
    /// <summary>
    /// Backing field of IsSleeping; FinishBlockedSleep reads it directly so a repeated call returns
    /// before any setter side effects.
    /// </summary>
    public bool __IsSleeping;
    
    public KennelSticker sleepADKennel;
    public SleepEnergyBuyButton[] SleepEnergyBuyButtons;
    public KennelSticker awesomeButton;
    public DogAnimator dogAnimator;
    public DogBehaviour dogBehaviour;
    public bool IsSleepingHouse;
    public GameObject notEnergyArrow;
    /// <summary>
    /// Set while CheckCoroutine runs so that re-entering sleep does not start a second polling
    /// loop.
    /// </summary>
    private bool CheckCoroutineEnabled;
    private bool needSave;
    private DBParametrData dataSleepHouse;
    private DBParametrData dataSleep;
    private bool startInit;
    private bool notFirstInit;
    private bool nextSleepFromPause;
    /// <summary>
    /// Consumed once by the parameterless OnFinishLoad, which puts the dog to sleep in its house
    /// after the next level load.
    /// </summary>
    public static bool SleepDogAfterLoad = false;

    private System.Action wakeupAction;

    public Animation buttonAnimation;

    public SleepController()
    {
        Singleton<SleepController>.Instance = this;
    }

    /// <summary>
    /// After load, the first location of a session restores the saved sleep state through Init,
    /// while later locations wake a living dog.
    /// </summary>
    [ExEvent.ExEventHandler(typeof(ApplicationEvents.OnLoad), false)]
    public void OnFinishLoad(ApplicationEvents.OnLoad e)
    {
        if (LoadingScreen.CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION)
        {
            Init(false, false);
        }
        else if (Singleton<DeathContoller>.Instance.IsAlive)
        {
            WakeUp();
        }

        // Either path can leave the dog asleep, so the top panel is hidden to match.
        if (IsSleeping)
        {
            InterfaceController.instance.TopPanelHide(true);
        }

        startInit = false;
    }

    public bool IsSleeping
    {
        get
        {
            return __IsSleeping;
        }
        set
        {
            // These sound and UI steps run before the duplicate guard below, so setting true while
            // already asleep still reapplies the sleep sound.
            if (!value)
            {
                Singleton<EnergyController>.Instance.timerResp.Hide();
                if (InterfaceController.instance != null)
                {
                    Singleton<MultipleTrigger>.Instance.TryOpenAfterWindow();
                }
                SoundsController.instance.SleepSnapshotActive(false);
            }
            else if (nextSleepFromPause)
            {
                // The flag from Init is consumed here, so only the first sleep after an app pause
                // forces the sleep sound instead of the snapshot.
                SoundsController.instance.SleepSoundForce();
                nextSleepFromPause = false;
            }
            else if (!ComicsController.IsComicsActive())
            {
                SoundsController.instance.SleepSnapshotActive(true);
            }

            // Setting true twice returns here without raising OnSleep again, but setting false
            // always runs the steps below and raises OnWakeUpStatic even when the dog was already
            // awake.
            if (__IsSleeping && value)
            {
                return;
            }

            __IsSleeping = value;

            if (OnSleep != null && __IsSleeping)
            {
                OnSleep();
            }

            // Any exception from the welcome-window check is discarded so the wake or sleep steps
            // after it still run.
            try
            {
                SpecialActionsController.CheckWindowWelcome(true);
            }
            catch (Exception)
            {
            }

            if (OnWakeUpStatic != null && !__IsSleeping)
            {
                OnWakeUpStatic();
            }

            if (__IsSleeping)
            {
                DogBehaviour.instance.CancelStopDog();
                Singleton<LightController>.Instance.EnableSleepGO();
                // StartCoroutine runs CheckStickers once at once, before the first yield, so any
                // state the stickers read must be set before IsSleeping.
                if (!CheckCoroutineEnabled)
                {
                    StartCoroutine(CheckCoroutine());
                }
                if (InterfaceController.instance != null)
                {
                    InterfaceController.instance.uiArrowsParentAlphaGroup.alpha = 0.0f;
                }
            }
            else if (InterfaceController.instance != null)
            {
                InterfaceController.instance.uiArrowsParentAlphaGroup.alpha = 1;
            }

            if (!value)
            {
                if (OldIngameTutorial.instance != null)
                {
                    OldIngameTutorial.instance.CheckOtherTutorials();
                }
                if (TutorialController.instance != null)
                {
                    TutorialController.instance.CheckOtherTutorials();
                }
            }

            if (sleepADKennel.gameObject.activeInHierarchy)
            {
                sleepADKennel.Hide();
            }
        }
    }

    /// <summary>
    /// Polls stickers every 0.5 s while asleep; the loop notices waking only at its next tick, then
    /// clears the flag so a later sleep can start it again.
    /// </summary>
    private IEnumerator CheckCoroutine()
    {
        CheckCoroutineEnabled = true;
        while (IsSleeping)
        {
            CheckStickers();
            yield return new WaitForSeconds(0.5f);
        }

        CheckCoroutineEnabled = false;
    }

    private void CheckStickers()
    {
        // Stickers are left alone during the tutorial and once the dog is awake.
        if (LevelController.ISTutorialStarted())
        {
            return;
        }
        if (!IsSleeping)
        {
            return;
        }
        // Low energy offers the ad kennel, and TryShowVideo shows it only when an energy ad is
        // available; energy above the boundary hides it.
        if(Singleton<EnergyController>.Instance.IsUnderBoundaryValue(true))
        {
            if (!sleepADKennel.gameObject.activeInHierarchy)
            {
                TryShowVideo();
            }
        }
        else
        {
            if (sleepADKennel.gameObject.activeInHierarchy)
            {
                sleepADKennel.Hide();
            }
        }
        if (IsSleepingHouse)
        {
            if (IsSleepingHouse)
            {
                if (!Button.gameObject.activeInHierarchy)
                {
                        Button.Show();
                }
            }

        }

        // The awesome button is shown only while energy is enabled.
        if (!EnergyController.ENERGY_DISABLED)
        {
            if (!awesomeButton.isActiveAndEnabled)
            {
                awesomeButton.Show();
            }
        }
        else
        {
            if (awesomeButton.isActiveAndEnabled)
            {
                awesomeButton.Hide();
            }
        }

        // With energy disabled, the respawn timer and the buy buttons are hidden; the first buy
        // button's state stands for the whole array.
        if (EnergyController.ENERGY_DISABLED && Singleton<EnergyController>.Instance.timerResp.gameObject.activeInHierarchy)
        {
            Singleton<EnergyController>.Instance.timerResp.Hide();

            if (SleepEnergyBuyButtons[0].isActiveAndEnabled)
            {
                for (int i = 0; i < SleepEnergyBuyButtons.Length; i++)
                {
                    SleepEnergyBuyButtons[i].Hide();
                }
            }
        }

        // The unlimited-energy button is shown or hidden so it always matches
        // CanShowUnlimEnergyButton.
        if (!UnlimEnergyButton.gameObject.activeInHierarchy)
        {
            if (Singleton<EnergyController>.Instance.CanShowUnlimEnergyButton())
            {
                UnlimEnergyButton.Show();
            }
        }
        else
        {
            if (!Singleton<EnergyController>.Instance.CanShowUnlimEnergyButton())
            {
                UnlimEnergyButton.Hide();
            }
        }
        // At low energy the full-game offer takes precedence; buy buttons appear only when that
        // offer cannot show and the dog sleeps outside the house.
        if (Singleton<EnergyController>.Instance.IsUnderBoundaryValue(true))
        {
            if (SpecialActionsController.CanShowFullGameAction())
            {
                SpecialActionsController.ShowFullgame();
            }
            else
            {
                if (!IsSleepingHouse)
                {
                    if (!SleepEnergyBuyButtons[0].isActiveAndEnabled)
                    {
                       
                            for (int i = 0; i < SleepEnergyBuyButtons.Length; i++)
                            {
                                SleepEnergyBuyButtons[i].Show();   
                            }
                        
                    }
                }
            }
        }
    }


    public static event System.Action OnWakeUpStatic;

    [Obsolete]
    public event System.Action OnWakeUp;

    public static event System.Action OnSleep;

    /// <summary>
    /// Clears all three events so handlers added during this instance's life are not invoked
    /// through the static events after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        OnWakeUpStatic = null;
        OnWakeUp = null;
        OnSleep = null;
    }

    public void InvokeWakeUpEvent()
    {
        if (OnWakeUp != null)
        {
            OnWakeUp();
        }
    }

    /// <summary>
    /// Records come from the DB when present, or are created under the same keys, so both are
    /// non-null before the checks below.
    /// </summary>
    public void Save()
    {
        if (dataSleepHouse == null)
        {
            dataSleepHouse = Singleton<DBController>.Instance.GetParamData(1200, 0);
        }
        if (dataSleep == null)
        {
            dataSleep = Singleton<DBController>.Instance.GetParamData(1100, 0);
        }

        if (dataSleep == null)
        {
            dataSleep = new DBParametrData(1100, 0);
        }

        if (dataSleepHouse == null)
        {
            dataSleepHouse = new DBParametrData(1200, 0);
        }

        // The sleep record is rewritten when the flag changed, when its OID is -1, and on every
        // save while asleep, so the stored time is refreshed. Init measures elapsed sleep from
        // that time.
        if (dataSleep.BoolValue != IsSleeping || IsSleeping || dataSleep.OID == -1)
        {
            dataSleep.BoolValue = IsSleeping;
            dataSleep.DateTimeValue = UnbiasedTime.UtcNow();
            Singleton<DBController>.Instance.AddObject<DBParametrData>(dataSleep, false);
        }

        // The house flag carries no timestamp and is written only when it changes or its OID is
        // -1.
        if (dataSleepHouse.BoolValue != IsSleepingHouse || dataSleepHouse.OID == -1)
        {
            dataSleepHouse.BoolValue = IsSleepingHouse;
            Singleton<DBController>.Instance.AddObject<DBParametrData>(dataSleepHouse, false);
        }
    }

    public void StartBlockedSleep()
    {
        dogBehaviour.StopDog(DogStopReason.Sleep);
    }

    /// <summary>
    /// Puts the dog to sleep outside the house. An airborne or dead dog is skipped, true delegates
    /// to the overload that plays the sleep sounds, and false applies the same state silently.
    /// </summary>
    public void FinishBlockedSleep(bool sound)
    {
        if (DogBehaviour.instance.InAir())
        {
            return;
        }
        if (!Singleton<DeathContoller>.Instance.IsAlive)
        {
            return;
        }
        if (sound)
        {
            FinishBlockedSleep();
        }
        else
        {
            IsSleeping = true;
            // A dog at or below height 0 counts toward the underground-sleep achievement.
            if (dogBehaviour.transform.position.y <= 0f)
            {
                AchievementEvents.OnProgressAdd.Call(AchievementConditionTypes.SLEEP_UNDERGROUND, 1);
            }
            // The respawn timer is shown only if hidden, with seconds left, and while energy is
            // enabled.
            if (!Singleton<EnergyController>.Instance.timerResp.gameObject.activeInHierarchy && Singleton<EnergyController>.Instance.GetSecondsForTimer() > 0 && !EnergyController.ENERGY_DISABLED)
            {
                Singleton<EnergyController>.Instance.timerResp.Show();
            }
            IsSleepingHouse = false;
            dogAnimator.ShowAnimation(DogAnimations.SleepIdle, true);
            if (InterfaceController.instance != null)
            {
                if (Singleton<MultipleTrigger>.Instance.isShowed)
                {
                    Singleton<MultipleTrigger>.Instance.HideSound(true);
                }
                InterfaceController.instance.TopPanelHide(false);
            }
        }
    }

    public void FinishBlockedSleep()
    {
        // Already asleep means the sounds and animation are not restarted.
        if (__IsSleeping)
        {
            return;
        }
        IsSleeping = true;
        // Velocity is zeroed again after the null check below, which also sets the movement state
        // to Idle.
        dogBehaviour.rigidbody2D.velocity = Vector2.zero;
        if (dogBehaviour.transform.position.y <= 0f)
        {
            AchievementEvents.OnProgressAdd.Call(AchievementConditionTypes.SLEEP_UNDERGROUND, 1);
        }
        if (!Singleton<EnergyController>.Instance.timerResp.gameObject.activeInHierarchy && Singleton<EnergyController>.Instance.GetSecondsForTimer() > 0 && !EnergyController.ENERGY_DISABLED)
        {
            Singleton<EnergyController>.Instance.timerResp.Show();
        }
        IsSleepingHouse = false;
        if (dogBehaviour != null && dogBehaviour.rigidbody2D != null)
        {
            dogBehaviour.rigidbody2D.velocity = Vector2.zero;
            dogBehaviour.state = MovementState.Idle;
        }
        dogAnimator.ShowAnimation(DogAnimations.SleepIdle, true);
        SoundsController.instance.PlaySoundSecondary(AudioTypes.SLEEP_IN);
        SoundsController.instance.PlayIdle(SoundsController.IdleTypes.SLEEP);
        // After the delay, SoundSleepingEnable replays the sleep idle sound only if the dog is
        // still asleep.
        Invoke("SoundSleepingEnable", 0.756f);
        if (InterfaceController.instance != null)
        {
            if (Singleton<MultipleTrigger>.Instance.isShowed)
            {
                Singleton<MultipleTrigger>.Instance.HideSound(true);
            }
            InterfaceController.instance.TopPanelHide(false);
        }
    }
    public void SoundSleepingEnable()
    {
        if (IsSleeping)
            SoundsController.instance.PlayIdle(SoundsController.IdleTypes.SLEEP);
    }

    /// <summary>
    /// Init runs on both pause and resume. Init on pause saves the sleep state, and Init on resume
    /// restores it and credits energy.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (startInit)
        {
            return;
        }
        if (!CanSleepOnPause())
        {
            return;
        }
        if (LoadingScreen.IS_LOADING_NOW)
        {
            return;
        }
        Init(pause, true);
        // A dog sleeping in its house needs no physics reset.
        if (IsSleeping && IsSleepingHouse)
        {
            return;
        }

        if (!Singleton<DeathContoller>.Instance.IsAlive)
        {
            return;
        }
        // Restores normal physics with zero velocity and the dog's own gravity; a dog that is
        // still airborne is then woken.
        DogBehaviour.instance.rigidbody2D.bodyType = RigidbodyType2D.Dynamic;
        DogBehaviour.instance.rigidbody2D.velocity = Vector2.zero;
        DogBehaviour.instance.rigidbody2D.gravityScale = DogBehaviour.instance._gravity;
        if (DogBehaviour.instance != null && !LoadingScreen.IS_LOADING_NOW && DogBehaviour.instance.InAir())
        {
            WakeUp();
        }
    }

    /// <summary>
    /// Sleep on pause is refused while an ad, loading, a Facebook or social window, the frame
    /// tutorial or a purchase is active, and when the social controller is missing.
    /// </summary>
    public static bool CanSleepOnPause()
    {
        if (InGameAdController.IsADShowing())
        {
            return false;
        }
        if (LoadingScreen.IS_LOADING_NOW)
        {
            return false;
        }
        if (SocialWindowsController.IS_FB_OPENED)
        {
            return false;
        }
        if (SocialWindowsController.instance == null || SocialWindowsController.instance.IS_SOCIAL_OPENED)
        {
            return false;
        }
        // Comics block only before the tutorial starts, and a missing comics controller blocks as
        // well.
        if (!LevelController.ISTutorialStarted())
        {
            if (ComicsController.instance == null || ComicsController.IsComicsActive())
            {
                return false;
            }
        }
        if (Singleton<FrameTutorialController>.Instance.window.gameObject.activeInHierarchy)
        {
            return false;
        }
        if (BillingController.PurchaseNow) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// pause true sends a grounded, living dog to sleep outside the house and saves. pause false
    /// reads the saved records, restores the sleep state and credits energy for the time since the
    /// last save.
    /// </summary>
    public void Init(bool pause, bool fromAppPause, bool skipEnergy = false)
    {
        // Outside the first location of a session, only calls from app pause go further.
        if (!LoadingScreen.CURRENT_LOCATION_IS_FIRST_IN_CURRENT_SESSION && !fromAppPause)
        {
            return;
        }
        // Read by the IsSleeping setter on the next sleep.
        nextSleepFromPause = fromAppPause;
        if (!pause)
        {
            if (!Singleton<DeathContoller>.Instance.IsAlive)
            {
                return;
            }
            // Records are loaded lazily and kept in fields, so Save later updates the same
            // objects.
            if (dataSleep == null)
            {
                dataSleep = Singleton<DBController>.Instance.GetParamData(1100, 0);
            }
            if (dataSleepHouse == null)
            {
                dataSleepHouse = Singleton<DBController>.Instance.GetParamData(1200, 0);
            }
            if (dataSleep != null)
            {
                float BoostSpeed = 0f;
                // The dog was saved asleep; a house sleep calls Sleep only on the first Init, and
                // an outside sleep goes through FinishBlockedSleep.
                if (dataSleepHouse != null && dataSleep.BoolValue)
                {
                    if (dataSleepHouse.BoolValue)
                    {
                        BoostSpeed = EnergyController.RES_IN_SEC;
                        if (!notFirstInit)
                        {
                            Sleep();
                        }
                    }
                    else
                    {
                        BoostSpeed = Singleton<PlayerController>.Instance.transform.position.y > 0.8f ? EnergyController.RES_IN_SEC : EnergyController.RES_IN_SEC;

                        FinishBlockedSleep(false);
                        if (!IsSleeping)
                        {
                            if (!fromAppPause)
                            {
                                FinishBlockedSleep(false);
                            }
                            else
                            {
                                dogBehaviour.StopDog(DogStopReason.Sleep);

                            }
                        }
                        else
                        {
                            SoundsController.instance.PlayIdle(SoundsController.IdleTypes.SLEEP);
                        }
                    }
                    if (!dataSleepHouse.BoolValue)
                    {
                        if (DogBehaviour.instance.InAir())
                        {
                            dogAnimator.ShowIdle(false);
                        }
                        else
                        {
                            dogAnimator.ShowAnimation(DogAnimations.SleepIdle, true);
                        }
                    }
                }
                else
                {
                    // With no saved sleep, a grounded dog is put to sleep outside, while an
                    // airborne dog is only set idle.
                    if (!DogBehaviour.instance.InAir())
                    {
                        BoostSpeed = Singleton<PlayerController>.Instance.transform.position.y > 0.8f ? EnergyController.RES_IN_SEC : EnergyController.RES_IN_SEC;

                        FinishBlockedSleep(false);
                    }
                    else
                    {
                        BoostSpeed = Singleton<PlayerController>.Instance.transform.position.y > 0.8f ? EnergyController.RES_IN_SEC : EnergyController.RES_IN_SEC;
                        DogBehaviour.instance.state = MovementState.Idle;
                        DogBehaviour.instance.dogAnimator.ShowIdle(false);
                    }
                }
                // Energy credited is rate times whole elapsed seconds since the saved time; at 0.5
                // per second and 120.4 s, Mathf.Round gives 120 and 0.5 × 120 adds 60.
                if (!skipEnergy)
                {
                    if (Singleton<EnergyController>.Instance.loaded)
                    {
                        Singleton<EnergyController>.Instance.AddEnergy(BoostSpeed * Mathf.Round((float)(UnbiasedTime.UtcNow() - dataSleep.DateTimeValue).TotalSeconds), false);
                    }
                    else
                    {
                        // If the energy controller has not loaded yet, the same amount is stored
                        // for its next timer iteration instead.
                        Singleton<EnergyController>.Instance.AddEnergyInNextTimerIteration = BoostSpeed * Mathf.Round((float)(UnbiasedTime.UtcNow() - dataSleep.DateTimeValue).TotalSeconds);
                    }
                }
                if (!notFirstInit)
                {
                    notFirstInit = true;
                }
                // Every path with a sleep record ends with a living dog asleep.
                if (Singleton<DeathContoller>.Instance.IsAlive)
                {
                    dogAnimator.ShowAnimation(DogAnimations.SleepIdle, true);
                    IsSleeping = true;
                }
            }
            else
            {
                // With no stored sleep record, the dog only shows idle and no energy is credited.
                dogAnimator.ShowIdle(false);
            }
        }
        else
        {
            if (!DogBehaviour.instance.InAir() && Singleton<DeathContoller>.Instance.IsAlive)
            {
                // On pause the top panel is hidden and a grounded dog sleeps outside the house,
                // which the Save below records with the pause's time.
                InterfaceController.instance.TopPanelHide(true);
                // FinishBlockedSleep may refuse, for example for an airborne dog, so the check
                // after it returns without saving if the dog is still awake.
                if (!IsSleeping)
                {
                    if (!Singleton<EnergyController>.Instance.timerResp.gameObject.activeInHierarchy && Singleton<EnergyController>.Instance.GetSecondsForTimer() > 0 && !EnergyController.ENERGY_DISABLED)
                    {
                        Singleton<EnergyController>.Instance.timerResp.Show();
                    }
                    IsSleepingHouse = false;
                    FinishBlockedSleep();
                }
                if (!IsSleeping)
                {
                    return;
                }
            }
            // An airborne or dead dog skips the sleep attempt and is saved directly.
            Save();
        }
    }

    /// <summary>
    /// Paired with OnDisable so the level-load handler is registered only while this component is
    /// enabled.
    /// </summary>
    void OnEnable()
    {
        LoadingScreen.OnLevelLoad += OnFinishLoad;
    }

    void OnFinishLoad()
    {
        // The flag is cleared first, so the house sleep after a load happens once per request.
        if (SleepDogAfterLoad)
        {
            SleepDogAfterLoad = false;
            if (InterfaceController.instance != null)
            {
                Singleton<MultipleTrigger>.Instance.HideSound(false);
            }
            if (InterfaceController.instance != null)
            {
                InterfaceController.instance.TopPanelHide(true);
            }
            Sleep();
        }
    }

    /// <summary>
    /// A living dog gets a push scheduled GetSleepTime seconds ahead.
    /// </summary>
    [ExEvent.ExEventHandler(typeof(SocialEvents.RegisterPushes), false)]
    void OnRegisterPushes(SocialEvents.RegisterPushes e)
    {
        if (!Singleton<DeathContoller>.Instance.IsAlive)
        {
            return;
        }
        PushNotifyController.instance.SendSleepPush(GetSleepTime());
    }

    /// <summary>
    /// Seconds of sleep needed to refill the missing energy; 30 missing at 0.5 per second gives 60,
    /// truncated to an int.
    /// </summary>
    public int GetSleepTime()
    {
        float sleepCountRes = 0;
        if (IsSleepingHouse)
        {
            sleepCountRes = EnergyController.RES_IN_SEC;
        }
        else
        {
            sleepCountRes = Singleton<PlayerController>.Instance.transform.position.y > 0.8f ? EnergyController.RES_IN_SEC : EnergyController.RES_IN_SEC;
        }
        // A zero rate returns 0 so the division below never divides by zero.
        if (sleepCountRes == 0)
        {
            return 0;
        }
        float energy = Singleton<EnergyController>.Instance.GetHavenoEnergy();
        return (int)(energy / sleepCountRes);
    }

    void OnDisable()
    {
        LoadingScreen.OnLevelLoad -= OnFinishLoad;
    }

    private void WakeUpQuestAction()
    {
        if (wakeupAction != null) wakeupAction();
    }


    /// <summary>
    /// Button presses are ignored while the item panel blocks input.
    /// </summary>
    public void SleepFromButton()
    {
        if (ItemPanelController.blockAnything)
        {
            return;
        }
        Sleep();
    }

    public void Sleep()
    {
        // The house flag is set before IsSleeping because the setter's first sticker check runs at
        // once and must see a house sleep to show the house button and not the buy buttons.
        IsSleepingHouse = true;
        IsSleeping = true;


        if (dogBehaviour.transform.position.y <= 0f)
        {
            AchievementEvents.OnProgressAdd.Call(AchievementConditionTypes.SLEEP_UNDERGROUND, 1);
        }
        if (!Singleton<EnergyController>.Instance.timerResp.gameObject.activeInHierarchy && Singleton<EnergyController>.Instance.GetSecondsForTimer() > 0 && !EnergyController.ENERGY_DISABLED)
        {
            Singleton<EnergyController>.Instance.timerResp.Show();
        }
        SoundsController.instance.PlaySoundSecondary(AudioTypes.SLEEP_IN);
		SoundsController.instance.PlayIdle(SoundsController.IdleTypes.SLEEP);
		Invoke ("SoundSleepingEnable", 0.756f);
        // The interface reference is read once and null-checked only for hiding the top panel.
        InterfaceController interfaceController = InterfaceController.instance;
        if (Singleton<MultipleTrigger>.Instance.isShowed)
        {
            Singleton<MultipleTrigger>.Instance.HideSound(true);
        }

        TutorialController.OnStartSleep();
        Singleton<PlayerController>.Instance.Sleep();
        if (interfaceController != null)
        {
            interfaceController.TopPanelHide(false);
        }
    }

    /// <summary>
    /// Reverses Sleep: it raises the wake path through IsSleeping, hides the timer and every sleep
    /// button, and respawns the player.
    /// </summary>
    public void WakeUp()
    {
        // A forced death suppresses both the MultipleTrigger window and the wake-up sound.
        if (Singleton<MultipleTrigger>.Instance.triggered && !PlayerController.IsForceDie)
        {
            Singleton<MultipleTrigger>.Instance.Show();
        }
        IsSleeping = false;
        Singleton<EnergyController>.Instance.timerResp.Hide();
        if (!PlayerController.IsForceDie)
        {
            SoundsController.instance.PlaySoundSecondary(AudioTypes.SLEEP_OUT);
        }
        if (Button.gameObject.activeInHierarchy)
        {
            Button.Hide();
        }
        if (awesomeButton.isActiveAndEnabled)
        {
            awesomeButton.Hide();
        }
        if (SleepEnergyBuyButtons[0].gameObject.activeInHierarchy)
        {
            for (int i = 0; i < SleepEnergyBuyButtons.Length; i++)
            {
                SleepEnergyBuyButtons[i].Hide();
            }
        }
        if (UnlimEnergyButton.gameObject.activeInHierarchy)
        {
            UnlimEnergyButton.Hide();
        }
        Singleton<PlayerController>.Instance.Spawn();
        // The top panel returns only when the DonatPopup is not shown, the death is not forced and
        // the dog is alive.
        if (!Singleton<DonatPopup>.Instance.gameObject.activeInHierarchy && !PlayerController.IsForceDie && Singleton<DeathContoller>.Instance.IsAlive)
        {
            InterfaceController.instance.TopPanelShow(false);
        }
    }

    public void NewSave()
    {
        Save();
    }

    public void ShowAd()
    {
        InGameAdController.ShowAd(ResultCallback, InGameAdController.AD_SOURCES.ENERGY);
    }

    /// <summary>
    /// Every result is reported with its Awarded flag, but only a rewarded view changes the game.
    /// </summary>
    void ResultCallback(bool showResult)
    {
        string eventName = "VIDEO_SHOW";

        Hashtable eventData = new Hashtable();
        eventData.Add("Awarded", showResult);

        GameCenterController.ReportEvent(eventName, eventData);


        if (showResult)
        {
            // A reward adds a quarter of maximum energy, so a maximum of 200 adds 50, then hides
            // the kennel and wakes the dog.
            Singleton<EnergyController>.Instance.AddEnergy(Singleton<EnergyController>.Instance.Upgrader.GetMaxValue() * 0.25f, true);
            sleepADKennel.Hide();
            WakeUp();
        }
    }

    /// <summary>
    /// The kennel is shown only when it is hidden and an energy ad can be shown.
    /// </summary>
    public void TryShowVideo()
    {
        if (!sleepADKennel.gameObject.activeInHierarchy)
        {
            if (InGameAdController.CanShowAD(InGameAdController.AD_SOURCES.ENERGY))
            {
                sleepADKennel.Show();
            }
        }
    }

    public void HouseBlink()
    {
        // A running blink is not restarted, so repeated calls don't reset it.
        if (buttonAnimation.isPlaying)
        {
            return;
        }
        buttonAnimation.Play("RespButtonBlink");
    }
}
