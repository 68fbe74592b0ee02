using UnityEngine;

/// <summary>
/// Части портала: сколько выкопано и сколько собрано.
/// </summary>
public class PortalController : Singleton<PortalController>
{
    /// <summary>
    /// Облако над порталом.
    /// </summary>
    public PortalCloudBehaviour cloud;

    public int diggedParts;

    public int collectedParts;

    public PortalController()
    {
        Instance = this;
    }

    public bool PartWasDigged()
    {
        return diggedParts > 0;
    }

    public bool AllPartsCollected()
    {
        // Собрать нужно все части текущей локации.
        return collectedParts >= LevelController.currentLevelData.partsPrefabs.Count;
    }

    /// <summary>
    /// Игра сообщает, сколько частей выкопано и собрано; облако обновляется.
    /// </summary>
    public void SetParts(int digged, int collected)
    {
        diggedParts = digged;
        collectedParts = collected;
        if (cloud != null && cloud.isActiveAndEnabled)
        {
            cloud.OnSetParts();
        }
    }
}
