using UnityEngine;

/// <summary>
/// Кристаллы игрока (хранятся в PlayerPrefs).
/// </summary>
public class CrystalController : Singleton<CrystalController>
{
    private const string KEY = "crystals";

    /// <summary>
    /// Число кристаллов; в инспекторе — начальное.
    /// </summary>
    public int crystals;

    public CrystalController()
    {
        Instance = this;
    }

    protected override void Awake()
    {
        base.Awake();
        crystals = PlayerPrefs.GetInt(KEY, crystals);
    }

    public void AddCrystals(int count)
    {
        crystals += count;
        PlayerPrefs.SetInt(KEY, crystals);
    }

    /// <summary>
    /// Награда за просмотр рекламы: один кристалл.
    /// </summary>
    public void OnShowAD()
    {
        AddCrystals(1);
    }
}
