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

    /// <summary>
    /// Сколько частей нужно собрать.
    /// </summary>
    public int partsCount;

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
        return collectedParts >= partsCount;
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
