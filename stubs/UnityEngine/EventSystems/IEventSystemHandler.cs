// Stand-in for the Unity engine (UnityEngine.EventSystems.IEventSystemHandler).
namespace UnityEngine.EventSystems
{
    /// <summary>Base of UI event handler interfaces.</summary>
    public interface IEventSystemHandler { }
}
