using ExEvent;

/// <summary>
/// Социальные события.
/// </summary>
public class SocialEvents
{
    /// <summary>
    /// Пора запланировать уведомления (приложение уходит в фон).
    /// </summary>
    public class RegisterPushes : GameEvent
    {
        public static void Call() { Send(new RegisterPushes()); }
    }
}
