// Stand-in for the Facebook SDK (Facebook.Unity.ILoginResult): the answer to a login.
namespace Facebook.Unity
{
    public interface ILoginResult
    {
    }
}
