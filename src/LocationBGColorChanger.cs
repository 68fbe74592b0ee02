/*
 * Sets the attached camera's background to the current level's graphic pack color each time
 * InitByLocation is handled. The camera is cached in Awake after the base event setup.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class LocationBGColorChanger : ExEvent.EventBehaviour
{
    protected override void Awake()
    {
        base.Awake();
        this.camera = this.GetComponent<Camera>();
    }

    [ExEvent.ExEventHandler(typeof(ApplicationEvents.InitByLocation))]
    public void InitByLocation(ApplicationEvents.InitByLocation e)
    {
        this.camera.backgroundColor = LevelController.currentLevelData.graphicPack.BgColor;
    }

    private Camera camera;
}
