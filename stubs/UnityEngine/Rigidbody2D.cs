// Stand-in for the Unity engine (UnityEngine.Rigidbody2D): physics values only, no simulation.
namespace UnityEngine
{
    /// <summary>A 2D physics body.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1f;

        /// <summary>The transform's position.</summary>
        public Vector2 worldCenterOfMass => transform.position;
    }
}
