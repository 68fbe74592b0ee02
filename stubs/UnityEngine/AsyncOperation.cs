// Stand-in for the Unity engine (UnityEngine.AsyncOperation): progress advanced by Engine.Frame.
using System;

namespace UnityEngine
{
    /// <summary>A background operation (scene load, unloading assets).</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int framesLeft;
        internal Action onDone;

        public bool isDone { get; private set; }
        public float progress { get; internal set; }

        /// <summary>One frame: progress rises towards 0.9, then the work runs and it is done.</summary>
        internal void Tick()
        {
            if (framesLeft > 0) { framesLeft--; progress = Math.Min(0.9f, progress + 0.3f); return; }
            onDone?.Invoke();
            progress = 1f;
            isDone = true;
        }
    }
}
