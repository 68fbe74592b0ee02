using UnityEngine;

/// <summary>
/// Человек на поверхности.
/// </summary>
public class OnGroundCharacterController : MonoBehaviour
{
    public Animator animator;

    /// <summary>
    /// Человек заговорил.
    /// </summary>
    public void StartTalk()
    {
        animator.Play("Talk");
    }
}
