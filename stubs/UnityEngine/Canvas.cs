// Stand-in for the Unity engine (UnityEngine.Canvas): settings only; like every Canvas, it has a RectTransform.
namespace UnityEngine
{
    /// <summary>Root of UI drawing.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public bool overrideSorting;
    }
}
