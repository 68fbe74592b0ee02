// Stand-in for the Unity engine (UnityEngine.LogType).
namespace UnityEngine
{
    /// <summary>Kind of a log message.</summary>
    public enum LogType { Error, Assert, Warning, Log, Exception }
}
