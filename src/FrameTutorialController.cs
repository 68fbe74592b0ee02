using UnityEngine;

/// <summary>
/// Обучение в рамке поверх экрана.
/// </summary>
public class FrameTutorialController : Singleton<FrameTutorialController>
{
    /// <summary>
    /// Окно обучения; пока оно открыто, пауза не усыпляет собаку.
    /// </summary>
    public GameObject window;

    public FrameTutorialController()
    {
        Instance = this;
    }
}
