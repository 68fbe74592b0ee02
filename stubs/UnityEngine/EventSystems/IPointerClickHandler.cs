// Stand-in for the Unity engine (UnityEngine.EventSystems.IPointerClickHandler): the host calls OnPointerClick for a tap.
namespace UnityEngine.EventSystems
{
    /// <summary>Receives taps.</summary>
    public interface IPointerClickHandler : IEventSystemHandler
    {
    }
}
