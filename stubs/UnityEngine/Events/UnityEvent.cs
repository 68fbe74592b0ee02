// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent): runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>An event without arguments.</summary>
    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var l in listeners.ToArray()) l();
        }
    }
}
