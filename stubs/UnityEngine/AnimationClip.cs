// Stand-in for the Unity engine (UnityEngine.AnimationClip): a named clip with a length (settable here), no curves.
namespace UnityEngine
{
    /// <summary>An animation clip.</summary>
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }
}
