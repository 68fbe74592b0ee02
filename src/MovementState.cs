/// <summary>
/// Состояние движения собаки.
/// </summary>
public enum MovementState
{
    Idle,
    Dig
}
