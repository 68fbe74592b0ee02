/*
 * Raises the finish-tutorial event for its type when the player's object enters the trigger, but
 * only if this component's state is set to FINISHED; any other state does nothing.
 */
using UnityEngine;

public class IngameTutorialStateChanger : MonoBehaviour
{
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == Singleton<PlayerController>.Instance.gameObject && this.state == IngameTutorialState.FINISHED)
        {
            IngameTutorialEvents.FinishTutorial.Call(this.type);
        }
    }

    public IngameTutorial.IngameTutorialTypes type;

    public IngameTutorialState state;
}
