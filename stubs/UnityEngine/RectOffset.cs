// Stand-in for the Unity engine (UnityEngine.RectOffset).
using System;

namespace UnityEngine
{
    /// <summary>Offsets of a rectangle's edges.</summary>
    [Serializable]
    public class RectOffset
    {
        public int left, right;
    }
}
