using UnityEngine;

/// <summary>
/// Анимации собаки: запоминает текущую анимацию и её зацикленность.
/// </summary>
public class DogAnimator : MonoBehaviour
{
    public const string IDLE = "Idle";

    /// <summary>
    /// Текущая анимация.
    /// </summary>
    public string currentAnimation = IDLE;

    public bool loop = true;

    /// <summary>
    /// Анимация покоя; без force ничего не делает, если она уже идёт.
    /// </summary>
    public void ShowIdle(bool force)
    {
        if (force || currentAnimation != IDLE)
        {
            Play(IDLE, true);
        }
    }

    public void ShowAnimation(DogAnimations anim, bool loop)
    {
        Play(anim.ToString(), loop);
    }

    private void Play(string anim, bool loop)
    {
        currentAnimation = anim;
        this.loop = loop;
    }
}
