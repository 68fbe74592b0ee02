// Stand-in for the Unity engine (UnityEngine.RequireComponent): AddComponent adds the required components too.
using System;

namespace UnityEngine
{
    /// <summary>Components that must sit beside this one.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
