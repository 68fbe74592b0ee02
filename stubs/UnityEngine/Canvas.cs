// Stand-in for the Unity engine (UnityEngine.Canvas): settings only.
namespace UnityEngine
{
    /// <summary>Root of UI drawing.</summary>
    public class Canvas : Behaviour
    {
        public bool overrideSorting;
    }
}
