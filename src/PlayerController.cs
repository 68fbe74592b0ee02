using UnityEngine;

/// <summary>
/// Игрок: укладывает собаку спать и поднимает её после пробуждения.
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
    /// <summary>
    /// Собака умирает принудительно: пробуждение без звука и без верхней панели.
    /// </summary>
    public static bool IsForceDie;

    public Rigidbody2D rigidbody2D;

    public PlayerController()
    {
        Instance = this;
    }

    /// <summary>
    /// Собака останавливается и ложится спать.
    /// </summary>
    public void Sleep()
    {
        DogBehaviour.instance.StopDog(DogStopReason.Sleep);
        DogBehaviour.instance.dogAnimator.ShowAnimation(DogAnimations.SleepIdle, true);
    }

    /// <summary>
    /// После пробуждения собака снова может двигаться и стоит в покое.
    /// </summary>
    public void Spawn()
    {
        DogBehaviour.instance.CancelStopDog();
        DogBehaviour.instance.state = MovementState.Idle;
        DogBehaviour.instance.dogAnimator.ShowIdle(true);
    }
}
