using ExEvent;

/// <summary>
/// События достижений.
/// </summary>
public class AchievementEvents
{
    /// <summary>
    /// Прогресс по условию достижения.
    /// </summary>
    public class OnProgressAdd : GameEvent
    {
        public AchievementConditionTypes type;
        public int count;

        public static void Call(AchievementConditionTypes type, int count) { Send(new OnProgressAdd { type = type, count = count }); }
    }
}
