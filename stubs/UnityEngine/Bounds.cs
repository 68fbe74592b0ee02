// Stand-in for the Unity engine (UnityEngine.Bounds).
namespace UnityEngine
{
    /// <summary>An axis-aligned box.</summary>
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents { get => size * 0.5f; set => size = value * 2f; }
    }
}
