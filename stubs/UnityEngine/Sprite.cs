// Stand-in for the Unity engine (UnityEngine.Sprite): a blank placeholder with a name and bounds.
namespace UnityEngine
{
    /// <summary>A 2D image.</summary>
    public sealed class Sprite : Object
    {
        public Bounds bounds { get; set; }

        /// <summary>Host: a blank sprite of a size (in units), centred on its pivot.</summary>
        public static Sprite Create(string name, Vector2 size) => new Sprite { name = name, bounds = new Bounds(Vector3.zero, size) };
    }
}
