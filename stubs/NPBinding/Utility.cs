// Stand-in for the native-plugins binding (VoxelBusters.NativePlugins.Utility): holds the rate-the-app dialog.
namespace VoxelBusters.NativePlugins
{
    /// <summary>Native utilities: the rate-the-app dialog.</summary>
    public class Utility
    {
        public readonly RateMyApp RateMyApp = new RateMyApp();
    }
}
