/*
 * Holds scene references for the portal's partial and complete visuals, and registers itself as
 * the singleton instance when it is constructed.
 */
using UnityEngine;

public class LevelPortalBehaviour : Singleton<LevelPortalBehaviour>
{
    public LevelPortalBehaviour()
    {
        Singleton<LevelPortalBehaviour>.Instance = this;
    }

    public GameObject notFullPortalPlace;

    public GameObject[] PartsOnGround;

    public GameObject[] fullPortalEffects;

    public GameObject fullPortalSprite;
}
