/*
 * Keeps at most one panel open through the shared currentOpenAnimation, which opening a panel
 * takes over and closing or disabling it releases.
 */
using UnityEngine;

/// <summary>
/// Раскрывающаяся панель; открытой может быть только одна.
/// </summary>
public class ToggleAnimation : MonoBehaviour
{
    /// <summary>
    /// Открытая сейчас панель.
    /// </summary>
    public static ToggleAnimation currentOpenAnimation;

    public bool visible;

    public virtual void Toggle(bool clickFromFinger)
    {
        visible = !visible;
        if (visible)
        {
            if (currentOpenAnimation != null && currentOpenAnimation != this && currentOpenAnimation.visible)
            {
                // Closing the previous panel through its own Toggle lets overrides react; that
                // call clears the shared field, which this panel then takes.
                currentOpenAnimation.Toggle(false);
            }
            currentOpenAnimation = this;
        }
        else if (currentOpenAnimation == this)
        {
            currentOpenAnimation = null;
        }
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
        // A panel disabled while open would otherwise stay recorded as current.
        if (currentOpenAnimation == this)
        {
            currentOpenAnimation = null;
        }
    }
}
