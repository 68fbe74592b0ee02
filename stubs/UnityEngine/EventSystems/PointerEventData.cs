// Stand-in for the Unity engine (UnityEngine.EventSystems.PointerEventData).
namespace UnityEngine.EventSystems
{
    /// <summary>Data of a pointer (touch) event.</summary>
    public class PointerEventData : BaseEventData
    {
    }
}
