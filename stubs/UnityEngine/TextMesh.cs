// Stand-in for the Unity engine (UnityEngine.TextMesh): text state only.
namespace UnityEngine
{
    /// <summary>3D text.</summary>
    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public int fontSize;
    }
}
