// Stand-in for the Unity engine (UnityEngine.Camera): settings only, nothing is drawn.
namespace UnityEngine
{
    /// <summary>A camera.</summary>
    public class Camera : Behaviour
    {
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public float depth;
    }
}
