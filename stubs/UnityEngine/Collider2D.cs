// Stand-in for the Unity engine (UnityEngine.Collider2D): no physics here; the host sends the trigger messages.
namespace UnityEngine
{
    /// <summary>A 2D collider.</summary>
    public class Collider2D : Behaviour
    {
    }
}
