// Stand-in for the native-plugins binding (NPBinding): the entry point to the device's native dialogs.
using VoxelBusters.NativePlugins;

/// <summary>The native features the game calls: only Utility.</summary>
public static class NPBinding
{
    public static readonly Utility Utility = new Utility();
}
