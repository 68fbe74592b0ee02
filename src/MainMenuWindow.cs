using UnityEngine;

/// <summary>
/// Главное окно; человек в нём бросает или роняет предмет.
/// </summary>
public class MainMenuWindow : MonoBehaviour
{
    /// <summary>
    /// Предмет в руке человека.
    /// </summary>
    public Rigidbody2D item;

    /// <summary>
    /// Скорость броска.
    /// </summary>
    public Vector2 throwVelocity;

    public void Throw()
    {
        item.gravityScale = 1;
        item.velocity = throwVelocity;
    }

    public void DropItem()
    {
        item.gravityScale = 1;
        item.velocity = Vector2.zero;
    }
}
