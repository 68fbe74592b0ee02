/// <summary>
/// Тип временного эффекта.
/// </summary>
public enum BuffType
{
    FREEZE
}
