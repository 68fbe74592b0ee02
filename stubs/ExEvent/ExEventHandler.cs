// Small replacement for the ExEvent library (ExEvent.ExEventHandler): marks a method of an EventBehaviour as a handler of one event type.
using System;

namespace ExEvent
{
    /// <summary>Marks a handler of <see cref="eventType"/>; onlyActive: call it only while the behaviour is active and enabled.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ExEventHandler : Attribute
    {
        public readonly Type eventType;
        public readonly bool onlyActive;

        public ExEventHandler(Type eventType, bool onlyActive = true)
        {
            this.eventType = eventType;
            this.onlyActive = onlyActive;
        }
    }
}
