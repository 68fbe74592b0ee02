// Stand-in for the native-plugins binding (VoxelBusters.NativePlugins.RateMyApp): the native review dialog; records the request.
namespace VoxelBusters.NativePlugins
{
    /// <summary>The native review dialog; no dialog here, the last request is kept.</summary>
    public class RateMyApp
    {
        public readonly RateMyAppSettings m_rateMyAppSettings = new RateMyAppSettings();

        /// <summary>The texts of the last AskForReviewNow: rate, later, don't ask, title, message.</summary>
        public string[] lastRequest;

        public void AskForReviewNow(string rateItButtonText, string remindMeLaterButtonText, string dontAskButtonText, string title, string message)
        {
            lastRequest = new[] { rateItButtonText, remindMeLaterButtonText, dontAskButtonText, title, message };
        }
    }
}
