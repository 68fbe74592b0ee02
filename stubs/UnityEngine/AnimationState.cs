// Stand-in for the Unity engine (UnityEngine.AnimationState): a clip's place in an Animation.
using System;

namespace UnityEngine
{
    /// <summary>Playback state of one clip.</summary>
    [Serializable]
    public class AnimationState
    {
        public AnimationClip clip;
        public string name;
        public float time;
        public float speed = 1f;
        public bool enabled;

        public float length => clip != null ? clip.length : 0f;
    }
}
