using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Одежда собаки: что куплено и что надето (хранится в PlayerPrefs по имени объекта).
/// </summary>
public class WearController : Singleton<WearController>
{
    private const string SOLD_KEY = "wear_sold_";
    private const string PUT_ON_KEY = "wear_put_on";

    public List<WearBehaviour> wears = new List<WearBehaviour>();

    /// <summary>
    /// Награда за публикацию в Facebook.
    /// </summary>
    public WearBehaviour shareAwardItem;

    public WearController()
    {
        Instance = this;
    }

    protected override void Awake()
    {
        base.Awake();
        string putOn = PlayerPrefs.GetString(PUT_ON_KEY);
        foreach (WearBehaviour wear in wears)
        {
            wear.sold = PlayerPrefs.HasKey(SOLD_KEY + wear.name);
            wear.putOn = wear.name == putOn;
        }
    }

    /// <summary>
    /// Некупленная одежда с этим баффом или null.
    /// </summary>
    public WearBehaviour GetNotSoldItemByBuff(BuffType buff)
    {
        return wears.FirstOrDefault(wear => !wear.sold && wear.buff == buff);
    }

    /// <summary>
    /// Отмечает одежду купленной и надевает её вместо прежней.
    /// </summary>
    public void SetWearAsBoughtAndPutOn(WearBehaviour wear)
    {
        if (wear == null)
        {
            return;
        }
        foreach (WearBehaviour other in wears)
        {
            other.putOn = false;
        }
        wear.sold = true;
        wear.putOn = true;
        PlayerPrefs.SetInt(SOLD_KEY + wear.name, 1);
        PlayerPrefs.SetString(PUT_ON_KEY, wear.name);
    }

    /// <summary>
    /// Выдаёт награду за публикацию, если её ещё нет.
    /// </summary>
    public void GetShareAwardItem()
    {
        if (shareAwardItem != null && !shareAwardItem.sold)
        {
            SetWearAsBoughtAndPutOn(shareAwardItem);
        }
    }
}
