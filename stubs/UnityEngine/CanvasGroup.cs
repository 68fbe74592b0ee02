// Stand-in for the Unity engine (UnityEngine.CanvasGroup): settings only.
namespace UnityEngine
{
    /// <summary>Alpha and input for a group of UI elements.</summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
