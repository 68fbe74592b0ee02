using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Энергия собаки: восстанавливается во сне на RES_IN_SEC в секунду, не выше максимума;
/// безлимитная энергия действует до купленной даты. Хранится в PlayerPrefs.
/// </summary>
public class EnergyController : Singleton<EnergyController>
{
    private const string ENERGY_KEY = "energy";
    private const string UNLIM_KEY = "energy_unlim_until";

    /// <summary>
    /// Энергия не тратится: действует безлимит.
    /// </summary>
    public static bool ENERGY_DISABLED;

    /// <summary>
    /// Энергия за секунду сна.
    /// </summary>
    public static float RES_IN_SEC = 0.1f;

    /// <summary>
    /// Максимум энергии.
    /// </summary>
    [Serializable]
    public class EnergyUpgrader
    {
        public float maxValue = 100f;

        public float GetMaxValue()
        {
            return maxValue;
        }
    }

    /// <summary>
    /// Таймер до полной энергии.
    /// </summary>
    public KennelSticker timerResp;

    public EnergyUpgrader Upgrader = new EnergyUpgrader();

    /// <summary>
    /// Доля максимума, ниже которой энергии мало.
    /// </summary>
    public float boundaryPart = 0.25f;

    public float energy;

    /// <summary>
    /// Сохранённые данные загружены.
    /// </summary>
    public bool loaded;

    /// <summary>
    /// Прибавится на следующем шаге таймера.
    /// </summary>
    public float AddEnergyInNextTimerIteration;

    private DateTime unlimUntil;

    private float timer;

    public EnergyController()
    {
        Instance = this;
    }

    private void Start()
    {
        energy = PlayerPrefs.GetFloat(ENERGY_KEY, Upgrader.GetMaxValue());
        unlimUntil = new DateTime(long.Parse(PlayerPrefs.GetString(UNLIM_KEY, "0"), CultureInfo.InvariantCulture));
        ENERGY_DISABLED = UnbiasedTime.UtcNow() < unlimUntil;
        loaded = true;
    }

    /// <summary>
    /// Шаг таймера раз в секунду реального времени.
    /// </summary>
    private void Update()
    {
        timer += Time.unscaledDeltaTime;
        if (timer < 1f)
        {
            return;
        }
        timer -= 1f;
        ENERGY_DISABLED = UnbiasedTime.UtcNow() < unlimUntil;
        float add = AddEnergyInNextTimerIteration;
        AddEnergyInNextTimerIteration = 0f;
        if (Singleton<SleepController>.Instance != null && Singleton<SleepController>.Instance.IsSleeping)
        {
            add += RES_IN_SEC;
        }
        if (add != 0f)
        {
            AddEnergy(add, false);
        }
    }

    /// <summary>
    /// Энергии меньше границы; безлимит считается полной энергией.
    /// </summary>
    public bool IsUnderBoundaryValue(bool checkUnlim)
    {
        if (ENERGY_DISABLED)
        {
            return false;
        }
        return energy < Upgrader.GetMaxValue() * boundaryPart;
    }

    /// <summary>
    /// Кнопку безлимита показывают, пока безлимита нет и энергия не полна.
    /// </summary>
    public bool CanShowUnlimEnergyButton()
    {
        return !ENERGY_DISABLED && GetHavenoEnergy() > 0f;
    }

    /// <summary>
    /// Секунды сна до полной энергии.
    /// </summary>
    public int GetSecondsForTimer()
    {
        return RES_IN_SEC > 0f ? Mathf.CeilToInt(GetHavenoEnergy() / RES_IN_SEC) : 0;
    }

    /// <summary>
    /// Прибавляет энергию, не выше максимума; save сохраняет сразу.
    /// </summary>
    public void AddEnergy(float value, bool save)
    {
        energy = Mathf.Clamp(energy + value, 0f, Upgrader.GetMaxValue());
        if (save)
        {
            Save();
        }
    }

    /// <summary>
    /// Сколько энергии не хватает до полной.
    /// </summary>
    public float GetHavenoEnergy()
    {
        return Mathf.Max(0f, Upgrader.GetMaxValue() - energy);
    }

    /// <summary>
    /// Безлимитная энергия на days дней (продлевает текущий безлимит).
    /// </summary>
    public void OnBuyUnlimEnergy(int days)
    {
        DateTime now = UnbiasedTime.UtcNow();
        unlimUntil = (unlimUntil > now ? unlimUntil : now).AddDays(days);
        ENERGY_DISABLED = true;
        energy = Upgrader.GetMaxValue();
        Save();
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause && loaded)
        {
            Save();
        }
    }

    public void Save()
    {
        PlayerPrefs.SetFloat(ENERGY_KEY, energy);
        PlayerPrefs.SetString(UNLIM_KEY, unlimUntil.Ticks.ToString(CultureInfo.InvariantCulture));
    }
}
