// Stand-in for the Unity engine (UnityEngine.Collider): no physics here.
namespace UnityEngine
{
    /// <summary>A 3D collider.</summary>
    public class Collider : Component
    {
    }
}
