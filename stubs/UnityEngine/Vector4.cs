// Stand-in for the Unity engine (UnityEngine.Vector4).
namespace UnityEngine
{
    /// <summary>4D vector.</summary>
    public struct Vector4
    {
        public float x, y, z, w;
    }
}
