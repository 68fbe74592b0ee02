/*
 * Places an arrow on a circle of radius range around the dog, in the direction of a target
 * transform. It rotates the arrow to point outward from the dog's rigidbody center of mass.
 * Show(target) sets the target and reruns Start to find the rigidbody and RectTransform before it
 * places the arrow at once. Nothing moves until both the target and the rigidbody exist.
 */
using UnityEngine;

public class IngameTutorialScreenArrow : MonoBehaviour
{
    private void Start()
    {
        if (this.dogRigidbody == null)
        {
            this.dogRigidbody = Singleton<PlayerController>.Instance.rigidbody2D;
        }

        if (this.rectTransform == null)
        {
            this.rectTransform = this.GetComponent<RectTransform>();
        }
    }

    public void Show(Transform target)
    {
        this.target = target;
        this.gameObject.SetActive(true);
        this.Start();
        this.LateUpdate();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        this.LateUpdate();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void LateUpdate()
    {
        if (this.target == null || this.dogRigidbody == null)
        {
            return;
        }
        // Uses the unit direction times range: with range 2 and a target straight to the right of
        // the dog, the arrow sits 2 units to the dog's right.
        this.pos = DogBehaviour.DOG_POS_IN_CURRENT_FRAME + (this.target.position - DogBehaviour.DOG_POS_IN_CURRENT_FRAME).normalized * this.range;
        this.transform.position = this.pos;
        float z = Vector3.Angle(this.pos - (Vector3)this.dogRigidbody.worldCenterOfMass, Vector3.right);
        // Vector3.Angle gives only 0 to 180 degrees, so the sign is flipped when the arrow lies
        // below the center, which covers the full turn.
        if (Vector2.Angle(this.pos - (Vector3)this.dogRigidbody.worldCenterOfMass, Vector2.down) < 90f)
        {
            z = -z;
        }
        this.rectTransform.localRotation = Quaternion.Euler(0f, 0f, z);
    }

    public float range;

    private Transform target;

    private Rigidbody2D dogRigidbody;

    private RectTransform rectTransform;

    public RectTransform canvas;

    public Camera camera;

    private Vector3 pos;
}
