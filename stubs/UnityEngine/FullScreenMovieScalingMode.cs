// Stand-in for the Unity engine (UnityEngine.FullScreenMovieScalingMode).
namespace UnityEngine
{
    /// <summary>How a full screen movie is scaled.</summary>
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
}
