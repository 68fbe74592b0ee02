/// <summary>
/// Состояние предмета на уровне.
/// </summary>
public enum StatesItemBehaviour
{
    HIDDEN,
    FOUND
}
