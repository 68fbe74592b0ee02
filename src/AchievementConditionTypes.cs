/// <summary>
/// Условия достижений.
/// </summary>
public enum AchievementConditionTypes
{
    SLEEP_UNDERGROUND,
    FBLOGIN,
    FBSHARE
}
