// Stand-in for the Unity engine (UnityEngine.FullScreenMovieControlMode).
namespace UnityEngine
{
    /// <summary>How the user controls a full screen movie.</summary>
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
}
