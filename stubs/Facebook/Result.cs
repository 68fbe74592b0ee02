// Stand-in for the Facebook SDK's result objects (LoginResult, ShareResult).
namespace Facebook.Unity
{
    internal class Result : ILoginResult, IShareResult
    {
        public bool Cancelled { get; }

        public Result(bool cancelled)
        {
            Cancelled = cancelled;
        }
    }
}
