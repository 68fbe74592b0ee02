// Stand-in for the Unity engine (UnityEngine.EventSystems.BaseEventData).
namespace UnityEngine.EventSystems
{
    /// <summary>Data of a UI event.</summary>
    public class BaseEventData
    {
    }
}
