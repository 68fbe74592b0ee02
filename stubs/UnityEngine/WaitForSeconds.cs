// Stand-in for the Unity engine (UnityEngine.WaitForSeconds): resumes a coroutine after scaled time.
namespace UnityEngine
{
    /// <summary>Waits for seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
