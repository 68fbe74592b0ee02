// Small replacement for the ExEvent library (ExEvent.EventBehaviour): a behaviour whose marked methods receive game events.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ExEvent
{
    /// <summary>Registers its [ExEventHandler] methods (any visibility, base types too) with the dispatcher in Awake.</summary>
    public class EventBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
            var seen = new HashSet<MethodInfo>();
            for (var t = GetType(); t != typeof(EventBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (seen.Add(m.GetBaseDefinition()))
                        foreach (ExEventHandler a in m.GetCustomAttributes(typeof(ExEventHandler), false))
                            EventDispatcher.Instance.Register(a.eventType, this, m, a.onlyActive);
        }
    }
}
