/*
 * Tells the light controller to start or stop looking at the parent item as it becomes visible or
 * invisible, but only while the item is HIDDEN and a light controller exists.
 */
using UnityEngine;

public class ItemLightTrigger : MonoBehaviour
{
    private void Awake()
    {
        // Requires the parent object to carry an ItemBehaviour; later calls read it without a null
        // check.
        this.item = this.transform.parent.GetComponent<ItemBehaviour>();
    }

    private void Start()
    {
        // Start sends the call that matches the item's current visibility once, so the light
        // controller is in step from the first frame.
        if (this.item.SpriteRenderer.isVisible)
        {
            this.OnBecameVisible();
        }
        else
        {
            this.OnBecameInvisible();
        }
    }

    public void OnBecameVisible()
    {
        if (this.item.state == StatesItemBehaviour.HIDDEN && Singleton<LightController>.Instance != null)
        {
            Singleton<LightController>.Instance.StartLookOnItem(this.item);
        }
    }

    public void OnBecameInvisible()
    {
        if (this.item.state == StatesItemBehaviour.HIDDEN && Singleton<LightController>.Instance != null)
        {
            Singleton<LightController>.Instance.StopLookOnItem(this.item);
        }
    }

    private ItemBehaviour item;
}
