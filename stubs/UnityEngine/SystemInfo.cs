// Stand-in for the Unity engine (UnityEngine.SystemInfo): device facts, settable by the host.
namespace UnityEngine
{
    /// <summary>Facts about the device.</summary>
    public static class SystemInfo
    {
        public static string operatingSystem { get; set; } = "Android OS 9 / API-28";
    }
}
