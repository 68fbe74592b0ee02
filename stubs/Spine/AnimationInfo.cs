// Stand-in for the Spine runtime (a renderer): what the stand-in knows of one skeleton animation, set in the inspector.
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>An animation of the skeleton: name, length in seconds, times of its events.</summary>
    [Serializable]
    public class AnimationInfo
    {
        public string name;
        public float length;
        public List<float> eventTimes = new List<float>();
    }
}
