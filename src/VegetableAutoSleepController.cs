using UnityEngine;

/// <summary>
/// Получает действия игрока (для засыпания собаки без дела).
/// </summary>
public class VegetableAutoSleepController : MonoBehaviour
{
    public static VegetableAutoSleepController instance;

    public VegetableAutoSleepController()
    {
        instance = this;
    }

    public void RegisterAction(bool isMove)
    {
    }
}
