// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent<T0>): runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>An event with one argument.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var l in listeners.ToArray()) l(arg0);
        }
    }
}
