// Stand-in for the Unity engine (UnityEngine.HeaderAttribute): inspector heading, no effect here.
using System;

namespace UnityEngine
{
    /// <summary>Inspector heading.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }
}
