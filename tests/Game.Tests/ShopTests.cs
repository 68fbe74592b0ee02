/*
 * Drives the shop popup, DonatPopup, through its display modes, purchases, restore, sharing,
 * rating and pause handling inside a loaded game location. Each test calls Go first, so p always
 * refers to the popup of the current scene. Helpers build store items whose prices are set on
 * StandInStore before Purchaser.Instance.InitializePurchasing runs, so that order must be kept for
 * the prices to appear. Mode checks that exactly one content panel is active and game time is
 * frozen, then waits for the opening animation. Dispose clears the static flags and prices that
 * would otherwise carry over into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ads;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ST = ActionScrollBehaviour.ActionScrollTypes;

public class ShopTests : IDisposable
{
    /// <summary>
    /// Stays null until Go runs; the reinstall test reassigns it after reloading the scene because
    /// the old popup belongs to the unloaded scene.
    /// </summary>
    DonatPopup p;
    int Cr => CrystalController.Instance.crystals;
    bool On => p.gameObject.activeSelf;
    /// <summary>
    /// Tests pass this to BuyHelpDev, so they rely on the popup's first item being a
    /// MoneyHelpBehaviour.
    /// </summary>
    MoneyHelpBehaviour H => (MoneyHelpBehaviour)p.items[0];

    public void Dispose()
    {
        // The chained assignment sets every one of these static flags to false, because they
        // outlive a single test.
        StandInStore.PayPurchases = FB.AcceptLogIn = FB.AcceptShare = FB.IsLoggedIn = SocialWindowsController.IS_FB_OPENED = false;
        // Clears the price of each store ID that the tests use by setting it to zero with no
        // currency.
        foreach (var i in new[] { "help_dev", "act", "full", "scr" }) StandInStore.SetPrice(i, 0, null);
        AdNetwork.Show(_ => { });
    }

    /// <summary>
    /// The location is loaded before DonatPopup.Instance is read so that p points at the popup of
    /// that scene.
    /// </summary>
    void Go()
    {
        GameRun.ToLocation();
        p = DonatPopup.Instance;
    }

    /// <summary>
    /// The GameObject name doubles as the storeID, and the SpriteRenderer gives the item a sprite
    /// that icon checks can compare against.
    /// </summary>
    static T Item<T>(string id) where T : AbstractItem
    {
        var i = new GameObject(id).AddComponent<T>();
        i.storeID = id;
        i.gameObject.AddComponent<SpriteRenderer>().sprite = Sprite.Create(id, new Vector2(2, 1));
        return i;
    }

    /// <summary>
    /// Replaces the whole actions array, so CheckWindowWelcome and FinishRestore only ever see this
    /// one action.
    /// </summary>
    ActionBehaviour Act(int cr)
    {
        var a = Item<ActionBehaviour>("act");
        a.crystalsCount = cr;
        SpecialActionsController.Instance.actions = new[] { a };
        return a;
    }

    /// <summary>
    /// RunUntil steps frames until track 0 of the popup's animation reports complete.
    /// </summary>
    void Open() => GameRun.RunUntil(() => p.animation.state.GetCurrent(0).IsComplete);

    void Gone() => GameRun.RunUntil(() => !On);

    /// <summary>
    /// The wait also requires timeScale to return to 1, since Mode expects showing the popup to
    /// freeze time to 0.
    /// </summary>
    void Close()
    {
        p.Hide();
        GameRun.RunUntil(() => !On && Time.timeScale == 1);
    }

    void Mode(DonatType t, string title)
    {
        // The assertion compares the active indices with the single value (int)t, so this array
        // must list the panels in DonatType's numeric order, and only one may be active.
        var c = new[] { p.donatContent, p.energyContent, p.actionContent, p.endGameContent, p.bonusContent, p.scrollActionContent, p.welcomeBonusContent, p.fullgameContent, p.sharingContent, p.fbFriendsInstalled };
        Assert.Equal(new[] { (int)t }, Enumerable.Range(0, 10).Where(i => c[i].activeSelf));
        Assert.Equal((title, 0f), (p.title.text, Time.timeScale));
        Open();
    }

    [Theory]
    [InlineData("Show", DonatType.DONAT, "Shop")]
    [InlineData("ShowAsCrystal", DonatType.DONAT, "Shop")]
    [InlineData("ShowAsEnergy", DonatType.ENERGY, "Energy")]
    [InlineData("ShowAsInvite", DonatType.SHARING, "Invite friends")]
    [InlineData("ShowAsFBInstalled", DonatType.FBINSTALLED, "Friends in the game")]
    public void ShowAndHide(string show, DonatType t, string title)
    {
        Go();
        // Type.EmptyTypes selects the parameterless overload; Show also has an overload taking a
        // DonatType, used in the daily bonus test.
        typeof(DonatPopup).GetMethod(show, Type.EmptyTypes).Invoke(p, null);
        Mode(t, title);
        Close();
        // After hiding, no window may remain registered as open.
        Assert.False(InterfaceController.instance.IsAnyWindowsOpened());
    }

    [Fact]
    public void PricesWelcomeAndFullGame()
    {
        Go();
        Act(100).welcomeBonus = true;
        SpecialActionsController.Instance.FullGameActionBehaviour.storeID = "full";
        // Prices go in before InitializePurchasing; the help element shows "1.99 USD" with a
        // space, while the full game price below shows "4.5EUR" without one.
        StandInStore.SetPrice("help_dev", 1.99m, "USD");
        StandInStore.SetPrice("full", 4.5m, "EUR");
        Purchaser.Instance.InitializePurchasing();
        p.Show();
        Open();
        Assert.Equal("1.99 USD", p.elements[0].price.text);
        Close();
        // The only action has welcomeBonus set, so this opens the welcome mode, which shows "-" as
        // its price and the action's 100 crystals.
        SpecialActionsController.CheckWindowWelcome(false);
        Mode(DonatType.WELCOME_ACTION, "Welcome gift");
        Assert.Equal(("-", "100"), (p.welcomeBonusPrice.text, p.welcomeBonusCrystallsCount.text));
        Close();
        SpecialActionsController.ShowFullgame();
        Mode(DonatType.FULL_GAME, "Full game");
        Assert.Equal("4.5EUR", p.fullgamePrice.text);
    }

    [Fact]
    public void DailyBonusDoublesOnlyWithAnAd()
    {
        Go();
        var ic = InventoryItemsController.Instance;
        // An ad is made ready, so the double button is shown.
        AdNetwork.MakeReady(true);
        p.Show(DonatType.BONUS);
        Mode(DonatType.BONUS, "Daily bonus: day 1");
        // On day 1 only the first progress element gets the active sprite, and the second has
        // none.
        Assert.True(p.dailyBonusCountGO.activeSelf && p.dailyBonusDoubleButton.activeSelf && p.pbElements[1].sprite == null);
        Assert.Equal((ic.crystalItem.GetIcon(), "5", p.BonusPBACtiveSprite), (p.dailyBonusItem.sprite, p.dailyBonusItemCount.text, p.pbElements[0].sprite));
        // c is taken before both calls, so the final check expects 10 crystals in total, twice the
        // 5 shown.
        int c = Cr;
        p.GetDoubleDailyBonus();
        Gone();
        p.Show(DonatType.BONUS);
        // After the doubled bonus, reopening the bonus no longer offers the double button.
        Assert.False(p.dailyBonusDoubleButton.activeSelf);
        Open();
        p.GetDailyBonus();
        Assert.Equal(c + 10, Cr);
        Gone();
    }

    /// <summary>
    /// Only CRYSTAL_WEAR shows the wear panel and puts on the action wear after purchase; ENERGY
    /// and UNLIM_ENERGY_CRYSTALS show the energy panel; ONLY_CRYSTAL shows neither. The sleeping
    /// flag is passed straight to ShowAsAction.
    /// </summary>
    [Theory]
    [InlineData(SPECIAL_ACTION_TYPES.CRYSTAL_WEAR, true, false, false)]
    [InlineData(SPECIAL_ACTION_TYPES.ENERGY, false, true, true)]
    [InlineData(SPECIAL_ACTION_TYPES.UNLIM_ENERGY_CRYSTALS, false, true, false)]
    [InlineData(SPECIAL_ACTION_TYPES.ONLY_CRYSTAL, false, false, false)]
    public void ActionPanelsAndPaidBuy(SPECIAL_ACTION_TYPES t, bool wear, bool energy, bool sleeping)
    {
        Go();
        var a = Act(30);
        a.type = t;
        var aw = SpecialActionsController.Instance.actionWear;
        StandInStore.SetPrice("act", 0.99m, "USD");
        Purchaser.Instance.InitializePurchasing();
        p.ShowAsAction(a, sleeping);
        Mode(DonatType.ACTION, "Special offer");
        Assert.Equal((wear, energy), (p.actionWearPanel.activeSelf, p.actionEnergyPanel.activeSelf));
        Assert.Equal(("30", "0.99USD"), (p.actionCrystalsCount.text, p.actionPrice.text));
        int c = Cr;
        // With PayPurchases on, BuyAction completes and grants the action's 30 crystals;
        // UnpaidBuysGrantNothing covers the case with it off.
        StandInStore.PayPurchases = true;
        p.BuyAction();
        Assert.Equal((c + 30, wear), (Cr, aw.putOn));
        Gone();
    }

    /// <summary>
    /// Sets the flags, 50 crystals, 3 energy days and the FREEZE buff, then gives the scroll a
    /// fresh guid, which GetGuidOfDonatObject("scr") later returns.
    /// </summary>
    ActionScrollBehaviour Scroll(ST t)
    {
        var s = Item<ActionScrollBehaviour>("scr");
        (s.type, s.crystalsCountSize, s.energyDays, s.buff) = (t, 50, 3, BuffType.FREEZE);
        s.gameObject.AddComponent<GuidForObject>().guid = Guid.NewGuid().ToString();
        StandInStore.SetPrice("scr", 2.5m, "USD");
        Purchaser.Instance.InitializePurchasing();
        p.ShowAsScroll(s);
        Mode(DonatType.SCROll_ACTION, "Scroll of energy");
        return s;
    }

    [Fact]
    public void PaidScrollGrantsAll()
    {
        Go();
        // The wear shares the scroll's FREEZE buff; the test expects the scroll to show its icon
        // and then sell it and put it on.
        var w = Item<WearBehaviour>("wear");
        w.buff = BuffType.FREEZE;
        WearController.Instance.wears.Add(w);
        var s = Scroll(ST.CRYSTALS | ST.WEAR | ST.ENERGY);
        Assert.True(p.sa_doubleAward.activeSelf && p.sa_doubleWear.activeSelf && w.GetIcon() == p.sa_doubleWearImage.sprite);
        // The ENERGY flag shows the 3 days as "3 days" text, and the scroll price uses the spaced
        // format "2.5 USD".
        Assert.Equal(("50", "3 days", "2.5 USD"), (p.sa_doubleCrystalsText.text, p.sa_doubleEnergyText.text, p.sa_doublePrice.text));
        // The scroll ID returns its guid, help_dev returns the empty-guid string, and act, for
        // which this test makes no action, returns null.
        Assert.Equal((s.GuidForObject.guid, Guid.Empty.ToString(), null), (p.GetGuidOfDonatObject("scr"), p.GetGuidOfDonatObject("help_dev"), p.GetGuidOfDonatObject("act")));
        int c = Cr;
        StandInStore.PayPurchases = true;
        p.BuyScrollAction();
        // One paid purchase covers all three flags: the crystals, the wear, and ENERGY_DISABLED
        // being set.
        Assert.True(Cr == c + 50 && w.sold && w.putOn && EnergyController.ENERGY_DISABLED);
        Gone();
    }

    [Fact]
    public void UnpaidBuysGrantNothing()
    {
        Go();
        var f = SpecialActionsController.Instance.FullGameActionBehaviour;
        (f.storeID, f.crystalsCount) = ("full", 9);
        Scroll(ST.CRYSTALS);
        // Only the CRYSTALS flag is set, so the single-award layout is used without its energy
        // line.
        Assert.True(p.sa_singleAward.activeSelf && !p.sa_doubleAward.activeSelf && !p.sa_singleEnergy.activeSelf);
        Assert.Equal(("50", "2.5 USD"), (p.sa_singleCrystalsText.text, p.sa_singlePrice.text));
        var al = InterfaceController.instance.helpDevAwardAlert.gameObject;
        int c = Cr;
        p.BuyScrollAction();
        p.BuyFullGame();
        p.BuyHelpDev(H);
        Engine.Pause(true);
        // Without payment none of the three buys changes crystals, shows the award alert or leaves
        // the blocker up, and even a real pause leaves the popup open with time frozen.
        Assert.Equal((c, false, false, true, 0f), (Cr, al.activeSelf, p.screenBlocker.activeSelf, On, Time.timeScale));
        StandInStore.PayPurchases = true;
        // Once payment is on, BuyHelpDev logs a BUY_ACTION event with Location=1 and shows the
        // award alert.
        Assert.Contains("Event BUY_ACTION: Location=1", GameRun.Logs(() => p.BuyHelpDev(H)));
        Assert.True(al.activeSelf);
        p.BuyFullGame();
        Assert.Equal(c + 9, Cr);
    }

    [Fact]
    public void RestoreGrantsOnceAndEmptiesList()
    {
        Go();
        Act(20);
        int c = Cr;
        var l = new List<string> { "act" };
        // FinishRestore empties the list it is given; the second call, with a new list holding the
        // same ID, must not grant again, so the total is c + 20 only once.
        p.FinishRestore(l);
        p.FinishRestore(new List<string> { "act" });
        Assert.Equal((c + 20, 0), (Cr, l.Count));
    }

    [Fact]
    public void StoreStartRestoresTheBoughtWelcomeOfferAfterAReinstall()
    {
        Go();
        Act(100).welcomeBonus = true;
        int c = Cr;
        SpecialActionsController.CheckWindowWelcome(false);
        StandInStore.PayPurchases = true;
        // The welcome offer is bought for real before the local save is wiped.
        p.BuyAction();
        var save = Application.persistentDataPath;
        GameRun.Reset();
        // The path saved before Reset is reassigned, so the files deleted next are in the
        // directory the reloaded game reads.
        Application.persistentDataPath = save;
        File.Delete(Path.Combine(save, "save.db"));
        File.Delete(Path.Combine(save, "PlayerPrefs.txt"));
        // The game is started again from the Logo scene, as on a fresh install.
        SceneManager.LoadScene("Logo");
        GameRun.RunUntil(() => SceneChanger.instance != null);
        Singleton<LevelController>.Instance.LoadCurrentLevel();
        GameRun.WaitLoaded();
        p = DonatPopup.Instance;
        // The reloaded scene has its own controller, so the welcome action has to be built again.
        Act(100).welcomeBonus = true;
        Purchaser.Instance.InitializePurchasing();
        SpecialActionsController.CheckWindowWelcome(false);
        // Initializing purchasing restores the bought offer, crediting the 100 crystals, and the
        // welcome window then stays closed.
        Assert.Equal((c + 100, false), (Cr, On));
    }

    [Fact]
    public void ShareLogsInAndRewardsOnlyAccepted()
    {
        Go();
        var sw = SocialWindowsController.instance;
        var aw = WearController.Instance.shareAwardItem;
        p.ShowAsInvite();
        Open();
        FB.AcceptLogIn = true;
        // With the login accepted but the share refused, this only logs in: the popup stays, no
        // shareDialog key is written and the award stays unsold.
        p.Share();
        Assert.Equal((true, true, false, false, false), (FB.IsLoggedIn, On, sw.IS_SOCIAL_OPENED, PlayerPrefs.HasKey("shareDialog"), aw.sold));
        FB.AcceptShare = true;
        p.Share();
        // An accepted share stores shareDialog = 1, sells the award item and opens the success
        // window.
        Assert.Equal((1, true, true), (PlayerPrefs.GetInt("shareDialog"), aw.sold, sw.shareSuccessWindow.activeSelf));
        Gone();
    }

    [Fact]
    public void RateUsInCurrentLanguage()
    {
        Go();
        LanguageController.SetLanguage(LanguageController.GetSupportedLanguages().First(l => l.languageCode == "de"));
        p.RateUs();
        // lastRequest holds the dialog's button, title and message texts in this order, all in
        // German.
        Assert.Equal(new[] { "Bewerten", "Später", "Nicht mehr fragen", "Spiel bewerten", "Gefällt dir das Spiel? Bitte bewerte es!" }, NPBinding.Utility.RateMyApp.lastRequest);
    }

    [Fact]
    public void NoShopWhileDiggingOrUnlimited()
    {
        Go();
        DogBehaviour.instance.state = MovementState.Dig;
        p.ShowAsCrystal();
        EnergyController.Instance.OnBuyUnlimEnergy(1);
        p.ShowAsEnergy();
        // Neither the crystal shop while the dog digs nor the energy shop after unlimited energy
        // is bought may open the popup.
        Assert.False(On);
    }

    [Fact]
    public void HideRefusedMidAnimationOrInFacebookAndPauseOnlyOnRealPause()
    {
        Go();
        p.ShowAsEnergy();
        p.Hide();
        // A Hide during the opening animation is ignored, so time stays frozen.
        Assert.Equal(0f, Time.timeScale);
        Engine.Frames(70);
        // While IS_FB_OPENED is set, Hide is ignored as well.
        SocialWindowsController.IS_FB_OPENED = true;
        p.Hide();
        Engine.Frames(70);
        SocialWindowsController.IS_FB_OPENED = false;
        Engine.Pause(false);
        SocialWindowsController.instance.IS_SOCIAL_OPENED = true;
        Engine.Pause(true);
        SocialWindowsController.instance.IS_SOCIAL_OPENED = false;
        // The purchase-in-progress event is routed into Engine.Pause, so the buy below causes a
        // pause that the popup is expected to survive.
        Action<bool> h = Engine.Pause;
        BillingController.OnChangePurchaisenowProperty += h;
        p.BuyHelpDev(H);
        BillingController.OnChangePurchaisenowProperty -= h;
        Assert.True(On);
        // A real pause afterwards does close it.
        Engine.Pause(true);
        Assert.False(On);
        p.Show();
        // A pause right after Show closes it too and leaves no window registered as open.
        Engine.Pause(true);
        Assert.False(On || InterfaceController.instance.IsAnyWindowsOpened());
    }
}
