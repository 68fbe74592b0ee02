// Stand-in for the Unity engine (UnityEngine.RigidbodyType2D).
namespace UnityEngine
{
    /// <summary>How a 2D body is simulated.</summary>
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
}
