// Stand-in for the Unity engine (UnityEngine.Events.UnityAction).
namespace UnityEngine.Events
{
    /// <summary>A listener without arguments.</summary>
    public delegate void UnityAction();
}
