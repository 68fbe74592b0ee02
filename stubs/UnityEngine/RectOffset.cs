// Stand-in for the Unity engine (UnityEngine.RectOffset).
using System;

namespace UnityEngine
{
    /// <summary>Offsets of a rectangle's edges.</summary>
    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;

        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }
}
