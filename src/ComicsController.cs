/*
 * Reports that comics are showing only when a LevelChangeWindow singleton exists and is active in
 * the hierarchy.
 */
using UnityEngine;

/// <summary>
/// Комиксы (показываются в окне LevelChangeWindow).
/// </summary>
public class ComicsController : MonoBehaviour
{
    public static ComicsController instance;

    public ComicsController()
    {
        instance = this;
    }

    public static bool IsComicsActive()
    {
        LevelChangeWindow window = Singleton<LevelChangeWindow>.Instance;
        return window != null && window.gameObject.activeInHierarchy;
    }
}
