/*
 * A Unity popup that presents the game's store and offers in one of several modes and pauses
 * gameplay while it is enabled. Content panels and the title switch in SetMode, and each Show
 * variant calls it after opening the window. BillingController pushes store products in through
 * FillBillingProducts, and price labels later look them up by storeID. Purchases start through
 * BillingController.BuyItem or an item's OnBuy. Their completion comes back through the static
 * FinishBuy on the singleton, which routes to the scroll reward, the item itself or
 * SpecialActionsController. The aswindows flag records whether the popup was opened through Show
 * or ForceShow, and that choice changes how hiding, disabling and app pausing behave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AmazonApi;
using com.dataeye.apptutti.supersdk;
using Facebook.Unity;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using com.facebook.unity.sample;
using SmartLocalization;

[RequireComponent(typeof(Collider))]
public class DonatPopup : AbstractWindow<DonatPopup>
{
    /// <summary>
    /// Spine skeleton that plays the "In_big"/"Out_big" transitions. While the popup is enabled,
    /// PauseEnum advances its state by hand, because Time.timeScale is 0 then.
    /// </summary>
    public SkeletonAnimation animation;
    public Animator closeButton;
    /// <summary>
    /// Paired by index with items in Awake, so this array must be at least as long as items.
    /// </summary>
    public DonatWindowElement[] elements;
    public AbstractItem[] items;
    public GameObject energyContent;
    public GameObject donatContent;
    public GameObject actionContent;
    public GameObject endGameContent;
    public GameObject bonusContent;
    public GameObject scrollActionContent;

    public GameObject welcomeBonusContent;

    public GameObject fullgameContent;
    public GameObject sharingContent;

    public GameObject fbFriendsInstalled;

    public Text endGamePriceOne;
    public Text endGamePriceTwo;
    public Text title;
    public Text actionCrystalsCount;
    public Text actionPrice;

    public Text welcomeBonusPrice;
    public Text fullgamePrice;

    public Text actionPriceSale;
    public Image actionPriceParentPanel;
    public Image actionWear;
    public GameObject actionWearPanel;
    public GameObject actionEnergyPanel;
    public Text welcomeBonusCrystallsCount;

    [Header("Scroll actions")]
    public GameObject sa_doubleAward;

    public GameObject sa_singleAward;
    public Transform sa_doubleParentTop;
    public Transform sa_doubleParentBottom;
    public GameObject sa_doubleWear;
    public Image sa_doubleWearImage;
    public GameObject sa_doubleEnergy;
    public Text sa_doubleEnergyText;
    public GameObject sa_doubleCrystals;
    public Text sa_doubleCrystalsText;
    public Text sa_doublePrice;
    public Image sa_doubleScrollImage;

    public GameObject sa_singleCrystals;
    public Text sa_singleCrystalsText;
    public GameObject sa_singleEnergy;
    public Text sa_singleEnergyText;
    public Text sa_singlePrice;
    public Image sa_singlebigScrollImage;

    /// <summary>
    /// Set by ShowAsScroll. FinishBuy and GetGuidOfDonatObject compare its storeID with an incoming
    /// purchase id, so a matching id is treated as the scroll offer.
    /// </summary>
    private ActionScrollBehaviour currentScroll;
    /// <summary>
    /// Chosen in UpdateInfoScroll and null when no unsold wear matches the scroll's buff. In that
    /// case the wear reward is neither shown nor granted.
    /// </summary>
    private AbstractItem scrollWear;
    /// <summary>
    /// Copied from the scroll when it is shown, so the crystal count on screen and the count
    /// granted in OnFinishBuyScroll are the same value.
    /// </summary>
    private int crystalsRandomCount;
    public GameObject screenBlocker;
    public Text inviteText;
    /// <summary>
    /// Stays null until FillBillingProducts receives a non-empty list. Every price lookup checks
    /// for null and leaves its label unchanged when no products have arrived.
    /// </summary>
    Product[] billingProducts;
    List<BillingProducts> billingProductsTutti;
    List<BillingProdict> billingProductsAmazon;

    public GameObject[] donatAvailable;
    public GameObject[] donatNotAvailable;
    public GameObject[] donatNotEnabled;

    public Sprite crystalSprite;

    /// <summary>
    /// The offer set by ShowAsAction. BuyAction and InitAsWelcomeBonus read its storeID.
    /// </summary>
    private ActionBehaviour action;
    /// <summary>
    /// Written only by SetMode. OnForceClose and OnApplicationPause check it to treat the scroll
    /// offer differently.
    /// </summary>
    public DonatType currentMode { get; protected set; }

    /// <summary>
    /// True after Show or ContinueShow, false after ForceShow. It decides whether OnHide runs the
    /// base logic, whether OnDisable raises OnWindowHide, and how an app pause closes the popup.
    /// </summary>
    private bool aswindows = true;

    /// <summary>
    /// Registers the singleton at construction, so static callers such as FinishBuy reach this
    /// instance.
    /// </summary>
    public DonatPopup()
    {
        Singleton<DonatPopup>.Instance = this;
    }

    /// <summary>
    /// Binds each element to the item at the same index, then lets BillingController fill in its
    /// settings. ShowAsScroll and ShowAsAction also call it directly to refresh before showing.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < items.Length; i++)
        {
            elements[i].Init(items[i]);
        }
        BillingController.instance.FillDonatSettings(this);
    }

    /// <summary>
    /// Subscribes to the purchase-in-progress event and freezes game time. PauseEnum is started so
    /// the Spine animation keeps moving while timeScale is 0. OnDisable undoes every step.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        BillingController.OnChangePurchaisenowProperty += OnChangePurchaisenowProperty;
        BillingController.instance.FillDonatSettings(this);
        StartCoroutine(PauseEnum());
        PausePanel.SpeedRaiseUp = false;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Loops once per frame until StopAllCoroutines in OnDisable ends it.
    /// </summary>
    IEnumerator PauseEnum()
    {
        while (true)
        {
            yield return 0;
            if (animation.state != null)
            {
                // Scales the unscaled frame time by (1 - timeScale). At timeScale 0 a 0.016 s
                // frame adds 0.016 s, and at timeScale 1 it adds 0, so the extra step only applies
                // while the game is paused.
                animation.state.Update(Time.unscaledDeltaTime * (1-Time.timeScale));
            }
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Clears the static purchase guard, so every new opening allows BuyScrollAction again.
        buyedInLastOPen = false;
        BillingController.OnChangePurchaisenowProperty -= OnChangePurchaisenowProperty;
        screenBlocker.SetActive(false);
        Handheld.StopActivityIndicator();
        StopAllCoroutines();
        PausePanel.SpeedRaiseUp = true;
        Time.timeScale = 1;
        // Only a popup opened through ForceShow raises OnWindowHide here, because that path
        // bypasses the base window show logic.
        if (!aswindows)
        {
            UIEvents.OnWindowHide.Call(this);
        }
    }

    /// <summary>
    /// Shows the screen blocker and the OS activity indicator while BillingController reports a
    /// purchase in progress, and hides both when it ends.
    /// </summary>
    void OnChangePurchaisenowProperty(bool b)
    {
        screenBlocker.SetActive(b);
        if (b)
        {
            Handheld.StartActivityIndicator();
        }
        else
        {
            Handheld.StopActivityIndicator();
        }
    }

    /// <summary>
    /// Restarts "In_big" from time zero. Update(0) applies the first pose right away so no stale
    /// frame shows. If the skeleton has no state yet, it is initialised first and the animation is
    /// set by name.
    /// </summary>
    protected override void ContinueShow()
    {
        aswindows = true;
        gameObject.SetActive(true);

        if (animation.state != null)
        {
            animation.state.ClearTrack(0);
            animation.state.SetAnimation(0, "In_big", false);
            animation.state.GetCurrent(0).TrackTime = 0;
            animation.state.Update(0);
        }
        else
        {
            animation.Initialize(true);
            animation.AnimationName = "In_big";
            animation.Update(0.01f);
        }

        InitADSlot();
    }

    /// <summary>
    /// Restores game speed first. A popup in scroll mode returns before the animation reset and
    /// base.OnForceClose, so it stays as it is.
    /// </summary>
    protected override void OnForceClose()
    {
        PausePanel.SpeedRaiseUp = true;
        Time.timeScale = 1;
        if (currentMode == DonatType.SCROll_ACTION)
        {
            return;
        }
        // Resets the skeleton to the first frame of "In_big" and reinitialises it before the base
        // close runs.
        animation.Initialize(true);
        animation.state.SetAnimation(0, "In_big", false);
        animation.state.GetCurrent(0).TrackTime = 0;
        animation.state.Update(0);
        animation.Initialize(true);
        base.OnForceClose();
    }

    /// <summary>
    /// Does nothing when the object is inactive or while the Facebook window is open, so a social
    /// flow cannot be interrupted by a hide.
    /// </summary>
    public override void Hide()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (SocialWindowsController.IS_FB_OPENED)
        {
            return;
        }
        try
        {
            if (animation.AnimationName != null)
            {
                if (animation.AnimationName.Equals("In_big") || animation.AnimationName.Equals("Out_big"))
                {
                    // While "In_big" or "Out_big" is still playing, the hide request is dropped
                    // rather than queued, and the game stays paused. This prevents a double close
                    // mid-transition.
                    if (!animation.state.GetCurrent(0).IsComplete)
                    {
                        return;
                    }
                }
            }
            // timeScale must go back to 1 before Invoke below. MonoBehaviour.Invoke counts scaled
            // time, so at timeScale 0 the delayed Disable would never fire.
            PausePanel.SpeedRaiseUp = true;
            Time.timeScale = 1;
            base.Hide();
            closeButton.Play("Out");
            if (animation.state == null)
            {
                animation.AnimationName = "Out_big";
            }
            else
            {
                animation.state.ClearTrack(0);
                animation.state.SetAnimation(0, "Out_big", false);
            }
            // Deactivates the popup after one second of scaled time, which gives "Out_big" time to
            // play.
            Invoke("Disable", 1);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void ShowAsFBInstalled()
    {
        Show(DonatType.FBINSTALLED);
    }

    /// <summary>
    /// Enables exactly one content panel, the one matching the mode, and sets the localized title.
    /// A value with no case throws ArgumentOutOfRangeException.
    /// </summary>
    void SetMode(DonatType type)
    {
        currentMode = type;

        energyContent.SetActive(type == DonatType.ENERGY);
        donatContent.SetActive(type == DonatType.DONAT);
        actionContent.SetActive(type == DonatType.ACTION);
        endGameContent.SetActive(type == DonatType.END_GAME);
        bonusContent.SetActive(type == DonatType.BONUS);
        scrollActionContent.SetActive(type == DonatType.SCROll_ACTION);
        welcomeBonusContent.SetActive(type == DonatType.WELCOME_ACTION);
        fullgameContent.SetActive(type == DonatType.FULL_GAME);
        sharingContent.SetActive(type == DonatType.SHARING);
        fbFriendsInstalled.SetActive(type == DonatType.FBINSTALLED);
        switch (type)
        {
                case DonatType.DONAT:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.Title");
                break;
                case DonatType.ENERGY:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.TitleEnergy");
                break;
                case DonatType.ACTION:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.Action");
                break;
                case DonatType.END_GAME:
                title.text = LanguageManager.Instance.GetTextValue("UI.MoneyForNL.Title");
                break;
                case DonatType.BONUS:
                // The day shown is the combo plus one, so a combo of 0 displays day 1. The bonus
                // panel and progress bar are refreshed as well.
                title.text = string.Format(LanguageManager.Instance.GetTextValue("UI.DailyBonus.Title"), 
                        DailyBonusController.instance.GetDayCombo()+1);
                UpdateBonusInfo();
                break;
                case DonatType.SCROll_ACTION:
                title.text = LanguageManager.Instance.GetTextValue("UI.Kennel.Sticker6");
                break;
                case DonatType.WELCOME_ACTION:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.WelcomeTitile");
                break;
                case DonatType.FULL_GAME:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.FullGame.Title");
                // The full-game price is written only when the product is found and its price is
                // non-zero. Otherwise the label keeps its previous text.
                if (billingProducts != null)
                {
                    Product billingProduct = billingProducts.FirstOrDefault(billingProduct1 => 
                        billingProduct1.definition.id == Singleton<SpecialActionsController>.Instance.FullGameActionBehaviour.storeID);
                    if (billingProduct != null)
                    {
                        if (billingProduct.metadata.localizedPrice != 0m)
                        {
                            // Decimal price and ISO code are joined without a space, so 4.99 and
                            // "USD" give "4.99USD".
                            fullgamePrice.text = billingProduct.metadata.localizedPrice 
                                + string.Empty + billingProduct.metadata.isoCurrencyCode;
                        }
                    }
                }
                break;
                case DonatType.SHARING:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.Friends.Title");
                break;
                case DonatType.FBINSTALLED:
                title.text = LanguageManager.Instance.GetTextValue("UI.Donat.FriendsCounter.Title");
                break;
            default:
                throw new ArgumentOutOfRangeException("type", type, null);
        }
    }

    /// <summary>
    /// Show() switches to DONAT mode, so SetMode for the scroll must follow it, and
    /// UpdateInfoScroll must come last to fill the panel that is now active. Awake refreshes the
    /// elements and billing settings first.
    /// </summary>
    public void ShowAsScroll(ActionScrollBehaviour scroll)
    {
        DogBehaviour.instance.StopDog(DogStopReason.Just);
        currentScroll = scroll;
        crystalsRandomCount = currentScroll.crystalsCountSize;
        Awake();
        Show();
        SetMode(DonatType.SCROll_ACTION);
        UpdateInfoScroll();

    }
    private void UpdateInfoScroll()
    {
        // The scroll type is a bit mask, and each reward is present when its flag bit is set.
        bool energy =  (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.ENERGY) == ActionScrollBehaviour.ActionScrollTypes.ENERGY;
        bool wear = (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.WEAR) == ActionScrollBehaviour.ActionScrollTypes.WEAR;
        bool crystals = (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.CRYSTALS) == ActionScrollBehaviour.ActionScrollTypes.CRYSTALS;
        // A wear reward counts only when WearController finds an unsold item for the scroll's
        // buff.
        if (wear)
        {
            scrollWear = Singleton<WearController>.Instance.GetNotSoldItemByBuff(currentScroll.buff);
            wear = scrollWear != null;
        }

       

        // The double layout is used when at least two of the three rewards apply. Otherwise the
        // single layout is used, and it has slots only for energy and crystals, so a wear-only
        // scroll shows just the scroll image there.
        if ((wear && energy)
            || (wear && crystals)
            || (crystals && energy)
                )
        {
            sa_doubleAward.SetActive(true);
            sa_singleAward.SetActive(false);

            sa_doubleEnergy.SetActive(energy);
            sa_doubleCrystals.SetActive(crystals);
            sa_doubleWear.SetActive(wear);


            if (energy)
            {
                // Energy moves to the bottom slot when crystals are also shown, and to the top
                // slot otherwise. Energy plus wear places energy on top.
                sa_doubleEnergy.transform.SetParent(crystals
                    ? sa_doubleParentBottom
                    : sa_doubleParentTop);
                sa_doubleEnergy.transform.localPosition = Vector3.zero;
                sa_doubleEnergy.transform.localScale = new Vector3(100, 100, 1);
                // One day uses the singular text with a literal 1. Any other count uses the plural
                // text with energyDays.
                if (currentScroll.energyDays == 1)
                {
                    sa_doubleEnergyText.text = string.Format(LanguageManager.Instance.GetTextValue("Scrolls.DayOne"),1);
                }
                else
                {
                    sa_doubleEnergyText.text = string.Format(LanguageManager.Instance.GetTextValue("Scrolls.DayMany"), currentScroll.energyDays);
                }
            }
            if (crystals)
            {
                sa_doubleCrystalsText.text = crystalsRandomCount.ToString();
            }
            if (wear)
            {
                sa_doubleWearImage.sprite = scrollWear.GetIcon();
                // The fitter's ratio comes from the sprite's bounds, so a sprite 2 units wide and
                // 1 high gives 2.
                sa_doubleWearImage.gameObject.GetComponent<AspectRatioFitter>().aspectRatio = sa_doubleWearImage.sprite.bounds.size.x / sa_doubleWearImage.sprite.bounds.size.y;
            }
            // The loop does not stop at the first match, so the last product whose id equals the
            // scroll's storeID sets the label. This layout formats the decimal localizedPrice,
            // while the single layout uses localizedPriceString.
            if (billingProducts != null)
            {
                for (int j = 0; j < billingProducts.Length; j++)
                {
                    if (billingProducts[j].definition.id.Equals(currentScroll.storeID))
                    {
                        sa_doublePrice.text = billingProducts[j].metadata.localizedPrice.ToString() + " "
                                                    + billingProducts[j].metadata.isoCurrencyCode;
                    }
                }
            }
            sa_doubleScrollImage.sprite = currentScroll.icon;
        }
        else
        {
            sa_doubleAward.SetActive(false);
            sa_singleAward.SetActive(true);
            sa_singleEnergy.SetActive(energy);
            sa_singleCrystals.SetActive(crystals);
            sa_singlebigScrollImage.sprite = currentScroll.icon;
            if (energy)
            {
                if (currentScroll.energyDays == 1)
                {
                    sa_singleEnergyText.text = string.Format(LanguageManager.Instance.GetTextValue("Scrolls.DayOne"), 1);
                }
                else
                {
                    sa_singleEnergyText.text = string.Format(LanguageManager.Instance.GetTextValue("Scrolls.DayMany"), currentScroll.energyDays);
                }
            }
            if (crystals)
            {
                sa_singleCrystalsText.text = crystalsRandomCount.ToString(); 
            }
            if (billingProducts != null)
            {
                for (int j = 0; j < billingProducts.Length; j++)
                {
                    if (billingProducts[j].definition.id.Equals(currentScroll.storeID))
                    {
                        sa_singlePrice.text = billingProducts[j].metadata.localizedPriceString
                            + " " + billingProducts[j].metadata.isoCurrencyCode;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns at once while the static guard is set. The guard is cleared in OnDisable.
    /// </summary>
    public void BuyScrollAction()
    {
        if (buyedInLastOPen)
        {
            return;
        }
        this.currentScroll.OnBuy(true);
    }

    /// <summary>
    /// Grants rewards using the same flags as the display. Wear is granted only if scrollWear was
    /// found, so the reward matches what was shown, and the crystals granted are the count
    /// displayed. The popup then hides.
    /// </summary>
    void OnFinishBuyScroll()
    {
        bool energy = (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.ENERGY) == ActionScrollBehaviour.ActionScrollTypes.ENERGY;
        bool wear = (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.WEAR) == ActionScrollBehaviour.ActionScrollTypes.WEAR;
        bool crystals = (currentScroll.type & ActionScrollBehaviour.ActionScrollTypes.CRYSTALS) == ActionScrollBehaviour.ActionScrollTypes.CRYSTALS;
        if (wear)
        {
            wear = scrollWear != null;
        }

        if (crystals)
        {
            Singleton<CrystalController>.Instance.AddCrystals(crystalsRandomCount);
        }
        if (wear)
        {
            Singleton<WearController>.Instance.SetWearAsBoughtAndPutOn(scrollWear as WearBehaviour);
        }
        if (energy)
        {
            Singleton<EnergyController>.Instance.OnBuyUnlimEnergy(this.currentScroll.energyDays);
        }
        Hide();
    }

    /// <summary>
    /// Marks the social flow as open before login or sharing, so OnApplicationPause ignores the app
    /// switch it causes. On an exception the flag is cleared and the popup hides.
    /// </summary>
    public void Share()
    {
        try
        {

            if (!FB.IsLoggedIn)
            {
                SocialWindowsController.instance.IS_SOCIAL_OPENED = true;
                FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, Callback);
            }
            else
            {
                SocialWindowsController.instance.IS_SOCIAL_OPENED = true;
                ShareResult();
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            SocialWindowsController.instance.IS_SOCIAL_OPENED = false;
            Hide();
        }
    }

    /// <summary>
    /// A successful login counts toward the login achievement and continues to sharing. That path
    /// returns with the social flag still set, and OnShare clears it. A failed login hides the
    /// popup and clears the flag.
    /// </summary>
    void Callback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            AchievementEvents.OnProgressAdd.Call(AchievementConditionTypes.FBLOGIN, 1);
        }
        try
        {
            if (FB.IsLoggedIn)
            {
                ShareResult();
                return;
            }
            else
            {
                Hide();
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            Hide();
        }
        SocialWindowsController.instance.IS_SOCIAL_OPENED = false;
    }

    public void ShareResult()
    {
        FBController.ShareResult(OnShare);
    }

    /// <summary>
    /// Clears the social flag in every case. A cancelled share leaves the popup open. A completed
    /// share records the "shareDialog" preference, grants the share award, counts the achievement
    /// and hides the popup.
    /// </summary>
    void OnShare(IShareResult result)
    {
        SocialWindowsController.instance.IS_SOCIAL_OPENED = false;
        if (result.Cancelled)
        {
            return;
        }
        else
        {
            PlayerPrefs.SetInt("shareDialog", 1);
            Singleton<WearController>.Instance.GetShareAwardItem();
            AchievementEvents.OnProgressAdd.Call(AchievementConditionTypes.FBSHARE, 1);
            SocialWindowsController.instance.WindowSuccess(false);
            Hide();
        }
    }

    static public float iOSVersion
    {
        get
        {
            // Strips the "iPhone OS " prefix and parses what is left. float.Parse throws
            // FormatException when that text is not a single number, such as a three-part version.
            string version = SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty).Trim();
            return float.Parse(version);
        }
    }

    public void RateUs()
    {
        // Each RateMyApp setting is used as a localization key, and its translated text is passed
        // to the review prompt.
        NPBinding.Utility.RateMyApp.AskForReviewNow(LanguageManager.Instance.GetTextValue(NPBinding.Utility.RateMyApp.m_rateMyAppSettings.RateItButtonText),
              LanguageManager.Instance.GetTextValue(NPBinding.Utility.RateMyApp.m_rateMyAppSettings.RemindMeLaterButtonText),
              LanguageManager.Instance.GetTextValue(NPBinding.Utility.RateMyApp.m_rateMyAppSettings.DontAskButtonText),
                  LanguageManager.Instance.GetTextValue(NPBinding.Utility.RateMyApp.m_rateMyAppSettings.Title),
                LanguageManager.Instance.GetTextValue(NPBinding.Utility.RateMyApp.m_rateMyAppSettings.Message));
    }

    /// <summary>
    /// When the popup was opened through ForceShow, the base OnHide is skipped because the base
    /// window show never ran.
    /// </summary>
    public override void OnHide()
    {
        if (!aswindows)
        {
            return;
        }
        base.OnHide();
    }

    /// <summary>
    /// Target of the delayed Invoke in Hide. It runs the hide callback and then deactivates the
    /// object.
    /// </summary>
    void Disable()
    {
        OnHide();
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Opens the popup without Show's block check or base.Show. ENERGY is refused while energy is
    /// disabled. aswindows is set last, so later hides and pauses take the forced path.
    /// </summary>
    public void ForceShow(DonatType type)
    {
        if(EnergyController.ENERGY_DISABLED && type == DonatType.ENERGY)
        {
            return;
        }
        SetMode(type);
        ContinueShow();
        if (openSound != AudioTypes.NONE)
        {
            SoundsController.instance.PlaySoundUI(openSound);
        }
        this.aswindows = false;
    }

    /// <summary>
    /// Reacts only when the app goes to the background (val true). Scroll mode, social flows, ads
    /// and purchases all move the app away temporarily, so those cases are skipped and the popup
    /// stays open.
    /// </summary>
    public override void OnApplicationPause(bool val)
    {
        if (SocialWindowsController.instance.IS_SOCIAL_OPENED)
        {
            return;
        }
        if (currentMode == DonatType.SCROll_ACTION)
        {
            return;
        }
        if (!val)
        {
            return;
        }
        if (InGameAdController.IsADShowing() || BillingController.PurchaseNow)
        {
            return;
        }
        
        if(aswindows)
        {
            base.OnApplicationPause(val);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the product array only when it is non-empty, so an empty or null list keeps the
    /// previous products. Each product is then passed to the element whose item has the same
    /// storeID. Exceptions are logged rather than thrown.
    /// </summary>
    public void FillBillingProducts(Product[] regProductsList)
    {
        try
        {
            DonatWindowElement currentDonatItem = null;
            if (regProductsList != null && regProductsList.Length != 0 && elements != null)
            {
                billingProducts = regProductsList;
                for (int regProdCounter = 0; regProdCounter < regProductsList.Length; regProdCounter++)
                {

                    currentDonatItem = elements.FirstOrDefault(element => element.item.storeID.Equals(regProductsList[regProdCounter].definition.id));

                    if (currentDonatItem != null)
                    {
                        currentDonatItem.SetBillingInfo(regProductsList[regProdCounter]);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }
    public void FillBillingProductsTutti()
    {
    }
    public void FillBillingProductsAmazon()
    {
    }

    /// <summary>
    /// Checks run in order. A matching current scroll gets the scroll reward. Otherwise a donat
    /// item that is not an ActionBehaviour finishes its own purchase. Any other id, including
    /// actions and unknown ids, goes to SpecialActionsController with the restore flag, and the
    /// popup hides.
    /// </summary>
    public static void FinishBuy(string storeID, bool withEvent, bool isRestore = false)
    {
        if (Singleton<DonatPopup>.Instance.currentScroll != null && Singleton<DonatPopup>.Instance.currentScroll.storeID == storeID)
        {
            Singleton<DonatPopup>.Instance.OnFinishBuyScroll();
            return;
        }
        AbstractItem donatItem = Singleton<InventoryItemsController>.Instance.GetDonatItems().FirstOrDefault(item => storeID.Equals(item.storeID));

        if (donatItem != null && !(donatItem is ActionBehaviour))
        {
            donatItem.FinishBuy(withEvent);
        }
        else
        {
            Singleton<SpecialActionsController>.Instance.OnFinish(storeID, withEvent, isRestore);
            Singleton<DonatPopup>.Instance.Hide();
        }
    }

    /// <summary>
    /// Replays each restored id as a purchase without an event and with the restore flag set. The
    /// caller's list is cleared afterwards, so a second call does not grant the items again.
    /// </summary>
    public void FinishRestore(List<string> restoredPurchases)
    {
        if (restoredPurchases != null)
        {
            for (int ind = 0; ind < restoredPurchases.Count; ind++)
            {
                this.FinishRestore(restoredPurchases[ind]);
            }
            restoredPurchases.Clear();
        }
    }

    public void FinishRestore(string id)
    {
        FinishBuy(id, false, true);
    }

    /// <summary>
    /// Uses the same lookup order as FinishBuy. It returns the scroll's GUID string, or the donat
    /// item's GUID, or null for actions and unknown ids.
    /// </summary>
    public string GetGuidOfDonatObject(string storeID)
    {
        if (Singleton<DonatPopup>.Instance.currentScroll != null && Singleton<DonatPopup>.Instance.currentScroll.storeID == storeID)
        {
            return currentScroll.GuidForObject.ItemGUIDString;
        }
        AbstractItem donatItem = Singleton<InventoryItemsController>.Instance.GetDonatItems().FirstOrDefault(item => storeID.Equals(item.storeID));

        if (donatItem != null && !(donatItem is ActionBehaviour))
        {
            return donatItem.ItemGUID.ToString();
        }
        else
        {
            return null;
        }
    }

    public void BuyHelpDev(MoneyHelpBehaviour help)
    {
        help.OnBuy(true);
    }

    public void InitADSlot()
    {
    }

    /// <summary>
    /// Reports the video result with an "Awarded" value. Only a completed view grants the ad reward
    /// and shows the award screen with the crystal sprite and a count of 1.
    /// </summary>
    private void ResultCallback(bool showResult)
    {
        Debug.Log(showResult);
        var parameters = new Hashtable();
        parameters.Add("Awarded", showResult);
        GameCenterController.ReportEvent("VIDEO_SHOW", parameters);
        if (showResult)
        {
            Singleton<CrystalController>.Instance.OnShowAD();
            InterfaceController.instance.awardScreen.Show(crystalSprite, 1);
            InitADSlot();
        }
    }

    public void ShowAsEnergy()
    {
        ForceShow(DonatType.ENERGY);
    }

    public void ShowAsInvite()
    {
        Show(DonatType.SHARING);
    }

    /// <summary>
    /// Shows the crystal count and resets the price to "-". The price is written only when products
    /// exist, one matches the action's storeID and its price is non-zero.
    /// </summary>
    void InitAsWelcomeBonus()
    {
        welcomeBonusPrice.text = "-";
        welcomeBonusCrystallsCount.text = action.crystalsCount.ToString();
        if (billingProducts == null)
        {
            return;
        }
        Product billingProduct = billingProducts.FirstOrDefault(billingProduct1 => billingProduct1.definition.id == this.action.storeID);
        if (billingProduct == null)
        {
            return;
        }
        if (billingProduct.metadata.localizedPrice == 0m)
        {
            return;
        }
        welcomeBonusPrice.text = billingProduct.metadata.localizedPrice
                 + string.Empty + billingProduct.metadata.isoCurrencyCode;
    }

    /// <summary>
    /// From sleep the popup opens through ForceShow, otherwise through Show, and the mode is set
    /// again afterwards because Show defaults to DONAT. A welcome bonus returns before the type
    /// switch, and an unknown action type throws after the popup is already visible.
    /// </summary>
    public void ShowAsAction(ActionBehaviour action, bool fromSleeping)
    {
        this.action = action;
        Awake();
        if (fromSleeping)
        {
            ForceShow(DonatType.WELCOME_ACTION);
        }
        else
        {
            Show();
        }
        if (action.welcomeBonus)
        {
            SetMode(DonatType.WELCOME_ACTION);
            InitAsWelcomeBonus();
            return;
        }
        SetMode(DonatType.ACTION);
        switch (action.type)
        {
            case SPECIAL_ACTION_TYPES.CRYSTAL_WEAR:
                actionWearPanel.SetActive(true);
                actionEnergyPanel.SetActive(false);
                actionWear.sprite = Singleton<SpecialActionsController>.Instance.GetWearForAction().icon;
                actionWear.GetComponent<AspectRatioFitter>().aspectRatio = actionWear.sprite.bounds.size.x / actionWear.sprite.bounds.size.y;
                break;
            case SPECIAL_ACTION_TYPES.ENERGY:
                actionWearPanel.SetActive(false);
                actionEnergyPanel.SetActive(true);
                break;
            case SPECIAL_ACTION_TYPES.UNLIM_ENERGY_CRYSTALS:
                actionEnergyPanel.SetActive(true);
                actionWearPanel.SetActive(false);
                break;
            case SPECIAL_ACTION_TYPES.ONLY_CRYSTAL:
                actionEnergyPanel.SetActive(false);
                actionWearPanel.SetActive(false);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        actionCrystalsCount.text = action.crystalsCount.ToString();
        actionPrice.text = "-";
        if (billingProducts == null)
        {
            return;
        }
        // Unlike the welcome bonus, a zero price is still written here once the product is found.
        Product billingProduct = billingProducts.FirstOrDefault(billingProduct1 => billingProduct1.definition.id == this.action.storeID);
        if(billingProduct == null)
        {
            return;
        }
        actionPrice.text =  
                 billingProduct.metadata.localizedPrice
                 + string.Empty + billingProduct.metadata.isoCurrencyCode;
    }

    /// <summary>
    /// Show() sets DONAT mode first, and the requested mode then replaces it.
    /// </summary>
    public void Show(DonatType type)
    {
        Show();
        SetMode(type);
    }

    /// <summary>
    /// Does nothing while the dog is digging.
    /// </summary>
    public void ShowAsCrystal()
    {
        if (DogBehaviour.instance.state == MovementState.Dig)
        {
            return;
        }
        Show();
    }

    /// <summary>
    /// Does nothing while ItemPanelController blocks input. Otherwise it opens through the base
    /// window, marks the popup as window-shown and defaults to DONAT mode.
    /// </summary>
    public override void Show()
    {
        if (ItemPanelController.blockAnything)
        {
            return;
        }
        base.Show();
        this.aswindows = true;
        SetMode(DonatType.DONAT);
    }

    /// <summary>
    /// Ignored while "Out_big" is still playing, so a tap during the close cannot start a purchase.
    /// </summary>
    public void BuyAction()
    {
        if (animation.AnimationName == "Out_big" && !animation.state.GetCurrent(0).IsComplete)
        {
            return;
        }

        BillingController.instance.BuyItem(this.action.storeID);
    }

    public void GetDailyBonus()
    {
        DailyBonusController.instance.OnGetBonus();
        Hide();
    }
    public void GetDoubleDailyBonus()
    {
        DailyBonusController.instance.TryGetDoubleBonus();
        Hide();
    }

    public void BuyFullGame()
    {
        BillingController.instance.BuyItem(
            Singleton<SpecialActionsController>.Instance.FullGameActionBehaviour.storeID
            );
    }

    /// <summary>
    /// The count badge shows only for more than one unit of the crystal item or the gold usable
    /// item. The double-bonus button shows only when an ad can be shown for that source.
    /// </summary>
    void UpdateBonusInfo()
    {
        AbstractItem item = DailyBonusController.instance.GetItem();
        dailyBonusItem.sprite = item.GetIcon();
        dailyBonusItem.GetComponent<AspectRatioFitter>().aspectRatio = dailyBonusItem.sprite.bounds.size.x / dailyBonusItem.sprite.bounds.size.y;
        dailyBonusCountGO.SetActive(DailyBonusController.instance.GetItemCount() > 1 && (item == Singleton<InventoryItemsController>.Instance.crystalItem || 
            item == Singleton<InventoryItemsController>.Instance.GoldAsGood.useableItem));
        dailyBonusItemCount.text = DailyBonusController.instance.GetItemCount().ToString();
        dailyBonusDoubleButton.SetActive(InGameAdController.CanShowAD(InGameAdController.AD_SOURCES.DOUBLE_DAILY_BONUS));
        UpdatePB();
    }

    public override bool IsPopupCanvasPopup()
    {
        return false;
    }

    /// <summary>
    /// Static, so all instances share it. OnDisable resets it to false.
    /// </summary>
    private static bool buyedInLastOPen = false;

    /// <summary>
    /// Needs at least 11 entries, because UpdatePB writes indices 0 through 10.
    /// </summary>
    public Image[] pbElements;
    public Sprite BonusPBACtiveSprite;
    public Sprite BonusPBInactiveSprite;

    public Image dailyBonusItem;
    public GameObject dailyBonusCountGO;
    public Text dailyBonusItemCount;
    public GameObject dailyBonusDoubleButton;

    /// <summary>
    /// Called from UpdateBonusInfo each time BONUS mode is set, so the bar always reflects the
    /// current combo.
    /// </summary>
    void UpdatePB()
    {
        int combo = DailyBonusController.instance.GetDayCombo();
        // At most 11 bar elements are filled, indices 0 through combo. A combo of 3 lights 4
        // elements. Elements above the combo are reset, as a lower combo may follow a higher one.
        for (int i = 0; i < 11; i++)
        {
            pbElements[i].sprite = i > combo ? BonusPBInactiveSprite : BonusPBACtiveSprite;
        }
    }
}
