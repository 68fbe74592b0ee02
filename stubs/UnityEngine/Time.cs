// Stand-in for the Unity engine (UnityEngine.Time): advanced by Engine.Frame.
namespace UnityEngine
{
    /// <summary>Game time.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }
}
