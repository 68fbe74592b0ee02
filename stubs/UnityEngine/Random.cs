// Stand-in for the Unity engine (UnityEngine.Random).
namespace UnityEngine
{
    /// <summary>Random numbers as Unity gives them.</summary>
    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        /// <summary>Float in [min, max].</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);

        /// <summary>Int in [min, max) (max excluded); min when max &lt;= min.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }
}
