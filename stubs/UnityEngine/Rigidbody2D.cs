// Stand-in for the Unity engine (UnityEngine.Rigidbody2D): physics values only, no simulation.
namespace UnityEngine
{
    /// <summary>A 2D physics body.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1f;
        [SerializeField] bool centerSet;
        [SerializeField] Vector2 center;

        /// <summary>The transform's position unless the host set another.</summary>
        public Vector2 worldCenterOfMass
        {
            get => centerSet ? center : (Vector2)transform.position;
            set { center = value; centerSet = true; }
        }
    }
}
