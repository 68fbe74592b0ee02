using System;
using UnityEngine;

/// <summary>
/// Запоминает последнее действие игрока (для засыпания собаки без дела).
/// </summary>
public class VegetableAutoSleepController : MonoBehaviour
{
    public static VegetableAutoSleepController instance;

    /// <summary>
    /// Время последнего действия.
    /// </summary>
    public DateTime lastActionTime;

    /// <summary>
    /// Последнее действие было движением собаки.
    /// </summary>
    public bool lastActionIsMove;

    public VegetableAutoSleepController()
    {
        instance = this;
    }

    public void RegisterAction(bool isMove)
    {
        lastActionTime = UnbiasedTime.UtcNow();
        lastActionIsMove = isMove;
    }
}
