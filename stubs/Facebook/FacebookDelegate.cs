// Stand-in for the Facebook SDK (Facebook.Unity.FacebookDelegate): the callback of a request.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);
}
