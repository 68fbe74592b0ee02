using System;
using UnityEngine;

/// <summary>
/// Ежедневный бонус: награда зависит от числа дней подряд (хранится в PlayerPrefs).
/// </summary>
public class DailyBonusController : MonoBehaviour
{
    private const string DAY_KEY = "daily_bonus_day";
    private const string COMBO_KEY = "daily_bonus_combo";
    private const int MAX_COMBO = 10;

    public static DailyBonusController instance;

    /// <summary>
    /// Награды по дням подряд; последняя — и на все следующие дни.
    /// </summary>
    public AbstractItem[] items = new AbstractItem[0];

    public int[] counts = new int[0];

    public DailyBonusController()
    {
        instance = this;
    }

    /// <summary>
    /// День подряд (с 0) для сегодняшнего бонуса.
    /// </summary>
    public int GetDayCombo()
    {
        int today = Today();
        int last = PlayerPrefs.GetInt(DAY_KEY, -1);
        int combo = PlayerPrefs.GetInt(COMBO_KEY);
        if (last == today)
        {
            return combo;
        }
        return last == today - 1 ? Math.Min(combo + 1, MAX_COMBO) : 0;
    }

    public AbstractItem GetItem()
    {
        return items[Math.Min(GetDayCombo(), items.Length - 1)];
    }

    public int GetItemCount()
    {
        return counts[Math.Min(GetDayCombo(), counts.Length - 1)];
    }

    public void OnGetBonus()
    {
        Grant(1);
    }

    /// <summary>
    /// Двойной бонус за рекламу; если её не досмотрели — обычный.
    /// </summary>
    public void TryGetDoubleBonus()
    {
        InGameAdController.ShowAd(watched => Grant(watched ? 2 : 1), InGameAdController.AD_SOURCES.DOUBLE_DAILY_BONUS);
    }

    /// <summary>
    /// Выдаёт бонус, не больше раза в день.
    /// </summary>
    private void Grant(int times)
    {
        int today = Today();
        if (PlayerPrefs.GetInt(DAY_KEY, -1) == today)
        {
            return;
        }
        int combo = GetDayCombo();
        AbstractItem item = GetItem();
        int count = GetItemCount() * times;
        PlayerPrefs.SetInt(COMBO_KEY, combo);
        PlayerPrefs.SetInt(DAY_KEY, today);
        if (item == Singleton<InventoryItemsController>.Instance.crystalItem)
        {
            Singleton<CrystalController>.Instance.AddCrystals(count);
        }
        else
        {
            item.OnGetByRoll(count, true, null);
        }
    }

    private static int Today()
    {
        return (int)(UnbiasedTime.UtcNow().Ticks / TimeSpan.TicksPerDay);
    }
}
