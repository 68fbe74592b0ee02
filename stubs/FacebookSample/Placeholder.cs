// Stand-in for the Facebook SDK's sample code (com.facebook.unity.sample): only imported, this keeps the namespace.
namespace com.facebook.unity.sample
{
    internal class Placeholder
    {
    }
}
