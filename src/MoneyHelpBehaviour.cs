/*
 * A buyable item that starts a store purchase by its store ID. When the purchase finishes, it
 * reports a BUY_ACTION event with Location 1 and shows the help-developer award alert. It has no
 * icon, and getting it by a roll does nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public class MoneyHelpBehaviour : AbstractItem, IBuyAble
{
    public Guid ItemGUID { get; private set; }

    public string ItemGUIDString { get; private set; }

    public override Sprite GetIcon()
    {
        return null;
    }

    public void OnBuy(bool b)
    {
        BillingController.instance.BuyItem(this.storeID);
    }

    public override void OnGetByRoll(int count, bool sound, Vector2? notNeedParam)
    {
    }

    public override void FinishBuy(bool withEvent)
    {
        var hashtable = new Hashtable();
        hashtable.Add("Location", 1);
        GameCenterController.ReportEvent("BUY_ACTION", hashtable);
        InterfaceController.instance.helpDevAwardAlert.Show();
    }

    public int actionID;

    public int crystalsCount;

    public bool isEnergy;

    public float energyWeeks;
}
