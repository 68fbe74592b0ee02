/// <summary>
/// Типы старого обучения.
/// </summary>
public enum OldIngameTutorialTypes
{
    DIG
}
