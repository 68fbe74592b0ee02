/// <summary>
/// Состояние обучения.
/// </summary>
public enum IngameTutorialState
{
    NOT_STARTED,
    FINISHED
}
