// Stand-in for the Unity engine (UnityEngine.Handheld): device features; a movie plays for no time and is recorded.
namespace UnityEngine
{
    /// <summary>Phone-only features.</summary>
    public static class Handheld
    {
        /// <summary>Host: the last movie asked for, and whether the activity indicator is shown.</summary>
        public static string lastMovie { get; private set; }
        public static bool activityIndicatorShown { get; private set; }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            lastMovie = path;
            return true;
        }

        public static void StartActivityIndicator() => activityIndicatorShown = true;
        public static void StopActivityIndicator() => activityIndicatorShown = false;

        internal static void Reset() { lastMovie = null; activityIndicatorShown = false; }
    }
}
