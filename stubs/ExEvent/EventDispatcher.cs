// Small replacement for the ExEvent library (ExEvent.EventDispatcher): the singleton holding the handler registrations.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ExEvent
{
    /// <summary>Holds the registered handlers by event type; destroyed behaviours are dropped, never called.</summary>
    public class EventDispatcher : MonoBehaviour
    {
        static EventDispatcher instance;
        readonly Dictionary<Type, List<Handler>> handlers = new Dictionary<Type, List<Handler>>();

        class Handler
        {
            public EventBehaviour target;
            public MethodInfo method;
            public bool onlyActive;
        }

        /// <summary>The live dispatcher; a new GameObject "EventDispatcher" gets one when none is alive.</summary>
        public static EventDispatcher Instance
        {
            get
            {
                if (!instance) instance = new GameObject("EventDispatcher").AddComponent<EventDispatcher>();
                return instance;
            }
        }

        internal void Register(Type eventType, EventBehaviour target, MethodInfo method, bool onlyActive)
        {
            if (!handlers.TryGetValue(eventType, out var list)) handlers[eventType] = list = new List<Handler>();
            list.Add(new Handler { target = target, method = method, onlyActive = onlyActive });
        }

        /// <summary>Calls every live handler of e's type (a copy of the list, so handlers may register more).</summary>
        internal static void Dispatch(GameEvent e)
        {
            if (!instance || !instance.handlers.TryGetValue(e.GetType(), out var list)) return;
            foreach (var h in list.ToArray())
            {
                if (!h.target) { list.Remove(h); continue; }
                if (h.onlyActive && !h.target.isActiveAndEnabled) continue;
                h.method.Invoke(h.target, BindingFlags.DoNotWrapExceptions, null, new object[] { e }, null);
            }
        }
    }
}
