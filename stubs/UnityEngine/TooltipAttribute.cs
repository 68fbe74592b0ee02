// Stand-in for the Unity engine (UnityEngine.TooltipAttribute): inspector hint, no effect here.
using System;

namespace UnityEngine
{
    /// <summary>Inspector tooltip.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }
}
