using UnityEngine;

/// <summary>
/// Движение собаки: состояние, остановка по причине, нахождение в воздухе.
/// </summary>
public class DogBehaviour : MonoBehaviour
{
    public static DogBehaviour instance;

    /// <summary>
    /// Позиция собаки в текущем кадре.
    /// </summary>
    public static Vector3 DOG_POS_IN_CURRENT_FRAME;

    public Rigidbody2D rigidbody2D;

    public MovementState state;

    public DogAnimator dogAnimator;

    /// <summary>
    /// Обычная гравитация собаки (gravityScale).
    /// </summary>
    public float _gravity = 1f;

    /// <summary>
    /// Собака стоит на земле.
    /// </summary>
    public bool grounded = true;

    /// <summary>
    /// Причина остановки; null, пока собака может двигаться.
    /// </summary>
    public DogStopReason? stopReason;

    public DogBehaviour()
    {
        instance = this;
    }

    private void Update()
    {
        DOG_POS_IN_CURRENT_FRAME = transform.position;
    }

    public void StopDog(DogStopReason reason)
    {
        stopReason = reason;
        state = MovementState.Idle;
        if (rigidbody2D != null)
        {
            rigidbody2D.velocity = Vector2.zero;
        }
    }

    public void CancelStopDog()
    {
        stopReason = null;
    }

    public bool InAir()
    {
        return !grounded;
    }
}
