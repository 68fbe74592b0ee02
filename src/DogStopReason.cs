/// <summary>
/// Причина остановки собаки.
/// </summary>
public enum DogStopReason
{
    Sleep,
    Just
}
