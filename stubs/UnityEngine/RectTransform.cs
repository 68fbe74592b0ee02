// Stand-in for the Unity engine (UnityEngine.RectTransform): a UI transform with a size.
namespace UnityEngine
{
    /// <summary>Transform of a UI element.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
