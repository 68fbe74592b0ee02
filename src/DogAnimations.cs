/// <summary>
/// Анимации собаки.
/// </summary>
public enum DogAnimations
{
    SleepIdle
}
