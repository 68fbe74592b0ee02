// Stand-in for the native-plugins binding (VoxelBusters.NativePlugins.RateMyAppSettings): the localization keys of the review dialog.
namespace VoxelBusters.NativePlugins
{
    /// <summary>Localization keys of the review dialog's texts.</summary>
    public class RateMyAppSettings
    {
        public string RateItButtonText => "UI.RateUs.RateIt";
        public string RemindMeLaterButtonText => "UI.RateUs.Later";
        public string DontAskButtonText => "UI.RateUs.DontAsk";
        public string Title => "UI.RateUs.Title";
        public string Message => "UI.RateUs.Message";
    }
}
