using ExEvent;
using UnityEngine;

/// <summary>
/// События интерфейса.
/// </summary>
public class UIEvents
{
    /// <summary>
    /// Окно закрыто.
    /// </summary>
    public class OnWindowHide : GameEvent
    {
        public MonoBehaviour window;

        public static void Call(MonoBehaviour window) { Send(new OnWindowHide { window = window }); }
    }
}
