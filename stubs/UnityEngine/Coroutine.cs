// Stand-in for the Unity engine (UnityEngine.Coroutine): a running coroutine, stepped by Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A coroutine started by MonoBehaviour.StartCoroutine.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new();
        internal bool done;
        object wait;
        int waitFrame;
        float waitUntil;

        internal void Stop() { done = true; stack.Clear(); }

        /// <summary>True when what it waits on is over (endOfFrame: asked in the end-of-frame pass).</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            switch (wait)
            {
                case WaitForEndOfFrame: return endOfFrame && Time.frameCount >= waitFrame;
                case WaitForSeconds: return !endOfFrame && Time.time >= waitUntil;
                case Coroutine c: return !endOfFrame && c.done;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                default: return !endOfFrame && Time.frameCount > waitFrame;
            }
        }

        /// <summary>Runs to the next yield that waits.</summary>
        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                var it = stack.Peek();
                bool more;
                try { more = it.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more) { if (stack.Count > 0) stack.Pop(); continue; }
                var y = it.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                waitFrame = Time.frameCount;
                if (y is WaitForEndOfFrame && !Engine.inFrame) waitFrame++;
                if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }
}
