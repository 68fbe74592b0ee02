// Stand-in for the Unity engine (UnityEngine.Renderer): bounds and visibility are set by the host.
namespace UnityEngine
{
    /// <summary>Draws an object.</summary>
    public class Renderer : Component
    {
        public Bounds bounds;
        bool visible;

        /// <summary>Host sets it as the camera would see it; a change sends OnBecameVisible/OnBecameInvisible.</summary>
        public bool isVisible
        {
            get => visible;
            set
            {
                if (visible == value) return;
                visible = value;
                Engine.Send(gameObject, value ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }
}
