// Stand-in for the Unity engine (UnityEngine.WaitForEndOfFrame): resumes a coroutine after LateUpdate.
namespace UnityEngine
{
    /// <summary>Waits for the end of the frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
