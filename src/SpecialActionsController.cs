using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Специальные предложения: приветственное, полная игра и прочие акции.
/// Купленные акции хранятся в PlayerPrefs.
/// </summary>
public class SpecialActionsController : Singleton<SpecialActionsController>
{
    /// <summary>
    /// Акции; приветственная отмечена welcomeBonus.
    /// </summary>
    public ActionBehaviour[] actions = new ActionBehaviour[0];

    /// <summary>
    /// Акция «полная игра»; без неё она не предлагается.
    /// </summary>
    public ActionBehaviour FullGameActionBehaviour;

    /// <summary>
    /// Одежда, которую даёт акция CRYSTAL_WEAR.
    /// </summary>
    public WearBehaviour actionWear;

    private bool welcomeShown;

    private bool fullGameShown;

    private bool loaded;

    public SpecialActionsController()
    {
        Instance = this;
    }

    /// <summary>
    /// После загрузки уровня показывает приветственную акцию, один раз за уровень, если она не куплена.
    /// </summary>
    public static void CheckWindowWelcome(bool fromSleeping)
    {
        if (Instance == null || !Instance.loaded || Instance.welcomeShown)
        {
            return;
        }
        ActionBehaviour welcome = Instance.actions.FirstOrDefault(action => action.welcomeBonus);
        if (welcome == null || IsBought(welcome.storeID))
        {
            return;
        }
        Instance.welcomeShown = true;
        Singleton<DonatPopup>.Instance.ShowAsAction(welcome, fromSleeping);
    }

    /// <summary>
    /// Полную игру предлагают раз за уровень, пока она не куплена.
    /// </summary>
    public static bool CanShowFullGameAction()
    {
        return Instance != null && Instance.FullGameActionBehaviour != null && !Instance.fullGameShown
            && !IsBought(Instance.FullGameActionBehaviour.storeID);
    }

    public static void ShowFullgame()
    {
        Instance.fullGameShown = true;
        Singleton<DonatPopup>.Instance.Show(DonatType.FULL_GAME);
    }

    /// <summary>
    /// Загрузка уровня закончена.
    /// </summary>
    public void OnFullFinishCompleted()
    {
        loaded = true;
    }

    public WearBehaviour GetWearForAction()
    {
        return actionWear;
    }

    /// <summary>
    /// Выдаёт купленную акцию: кристаллы, энергию, одежду. Восстановленная покупка выдаётся один раз.
    /// </summary>
    public void OnFinish(string storeID, bool withEvent, bool isRestore)
    {
        ActionBehaviour action = actions.Concat(new[] { FullGameActionBehaviour })
            .FirstOrDefault(a => a != null && a.storeID == storeID);
        if (action == null || (isRestore && IsBought(storeID)))
        {
            return;
        }
        PlayerPrefs.SetInt("action_bought_" + storeID, 1);
        Singleton<CrystalController>.Instance.AddCrystals(action.crystalsCount);
        switch (action.type)
        {
            case SPECIAL_ACTION_TYPES.CRYSTAL_WEAR:
                Singleton<WearController>.Instance.SetWearAsBoughtAndPutOn(GetWearForAction());
                break;
            case SPECIAL_ACTION_TYPES.ENERGY:
                Singleton<EnergyController>.Instance.AddEnergy(Singleton<EnergyController>.Instance.Upgrader.GetMaxValue(), true);
                break;
            case SPECIAL_ACTION_TYPES.UNLIM_ENERGY_CRYSTALS:
                Singleton<EnergyController>.Instance.OnBuyUnlimEnergy(action.energyDays);
                break;
        }
        if (withEvent)
        {
            GameCenterController.ReportEvent("BUY_ACTION", new Hashtable { { "Action", storeID } });
        }
    }

    private static bool IsBought(string storeID)
    {
        return PlayerPrefs.HasKey("action_bought_" + storeID);
    }
}
