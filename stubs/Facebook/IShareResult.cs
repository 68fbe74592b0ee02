// Stand-in for the Facebook SDK (Facebook.Unity.IShareResult): the answer to a share.
namespace Facebook.Unity
{
    public interface IShareResult
    {
        bool Cancelled { get; }
    }
}
