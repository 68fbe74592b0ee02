// Stand-in for the Unity engine (UnityEngine.UI.Text): text state only.
namespace UnityEngine.UI
{
    /// <summary>UI text.</summary>
    public class Text : Graphic
    {
        public string text = "";
    }
}
