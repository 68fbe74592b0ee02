using UnityEngine;

/// <summary>
/// Снаряд: летит по направлению и исчезает, попав в игрока.
/// </summary>
public class Bullet : MonoBehaviour
{
    public Rigidbody2D rb;

    /// <summary>
    /// Скорость полёта.
    /// </summary>
    public float speedMove;

    /// <summary>
    /// Направление полёта.
    /// </summary>
    public Vector2 moveVector;

    public Vector2 GetMoveVector()
    {
        return moveVector.normalized;
    }

    private void FixedUpdate()
    {
        Move();
    }

    /// <summary>
    /// Шаг полёта; тело летит со своей скоростью, снаряды задают её сами.
    /// </summary>
    protected virtual void Move()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        PlayerController player = Singleton<PlayerController>.Instance;
        if (player != null && other.gameObject == player.gameObject)
        {
            PlayerDamage(player);
        }
    }

    protected virtual void PlayerDamage(PlayerController player)
    {
        Destroy(gameObject);
    }
}
