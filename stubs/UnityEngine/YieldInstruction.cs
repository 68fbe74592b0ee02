// Stand-in for the Unity engine (UnityEngine.YieldInstruction): base of what coroutines wait on.
namespace UnityEngine
{
    /// <summary>Something a coroutine can yield.</summary>
    public class YieldInstruction { }
}
