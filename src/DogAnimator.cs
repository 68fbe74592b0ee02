using UnityEngine;

/// <summary>
/// Анимации собаки: запоминает текущую анимацию.
/// </summary>
public class DogAnimator : MonoBehaviour
{
    public const string IDLE = "Idle";

    /// <summary>
    /// Текущая анимация.
    /// </summary>
    public string currentAnimation = IDLE;

    /// <summary>
    /// Анимация покоя; без force ничего не делает, если она уже идёт.
    /// </summary>
    public void ShowIdle(bool force)
    {
        if (force || currentAnimation != IDLE)
        {
            Play(IDLE);
        }
    }

    public void ShowAnimation(DogAnimations anim, bool loop)
    {
        Play(anim.ToString());
    }

    private void Play(string anim)
    {
        currentAnimation = anim;
    }
}
