using Notifications;
using UnityEngine;

/// <summary>
/// Локальные уведомления: при сворачивании игры просит обработчики запланировать свои.
/// </summary>
public class PushNotifyController : MonoBehaviour
{
    public static PushNotifyController instance;

    private const string SLEEP_PUSH_TEXT = "Your dog has slept enough and is full of energy!";

    public PushNotifyController()
    {
        instance = this;
    }

    /// <summary>
    /// Уведомление о том, что собака выспится через seconds секунд.
    /// </summary>
    public void SendSleepPush(int seconds)
    {
        if (seconds > 0)
        {
            LocalNotifications.Schedule(seconds, SLEEP_PUSH_TEXT);
        }
    }

    /// <summary>
    /// При возвращении в игру старые уведомления снимаются, при уходе планируются заново.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        LocalNotifications.CancelAll();
        if (pause)
        {
            SocialEvents.RegisterPushes.Call();
        }
    }
}
