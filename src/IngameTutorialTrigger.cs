/*
 * Finishes an old-style tutorial when an object tagged Player enters, and destroys itself if the
 * finish call returns true. At Start it also removes itself when that type is already FINISHED.
 */
using UnityEngine;

public class IngameTutorialTrigger : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && OldIngameTutorial.FinishTutorial(this.type))
        {
            Destroy(this.gameObject);
        }
    }

    private void Start()
    {
        if (OldIngameTutorial.instance != null && OldIngameTutorial.GetKey(this.type) == IngameTutorialState.FINISHED)
        {
            Destroy(this.gameObject);
        }
    }

    public OldIngameTutorialTypes type;
}
