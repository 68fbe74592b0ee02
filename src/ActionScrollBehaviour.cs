using System;
using UnityEngine;

/// <summary>
/// Свиток-акция: кристаллы, энергия и одежда за деньги.
/// </summary>
public class ActionScrollBehaviour : AbstractItem, IBuyAble
{
    /// <summary>
    /// Что даёт свиток.
    /// </summary>
    [Flags]
    public enum ActionScrollTypes
    {
        ENERGY = 1,
        WEAR = 2,
        CRYSTALS = 4
    }

    public ActionScrollTypes type;

    /// <summary>
    /// Кристаллы за покупку.
    /// </summary>
    public int crystalsCountSize;

    /// <summary>
    /// Дни безлимитной энергии.
    /// </summary>
    public int energyDays;

    /// <summary>
    /// Бафф одежды из свитка.
    /// </summary>
    public BuffType buff;

    public Sprite icon;

    public GuidForObject GuidForObject
    {
        get { return GetComponent<GuidForObject>(); }
    }

    public string ItemGUIDString
    {
        get { return GuidForObject.ItemGUIDString; }
    }

    public void OnBuy(bool b)
    {
        BillingController.instance.BuyItem(storeID);
    }
}
