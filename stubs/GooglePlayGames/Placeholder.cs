// Stand-in for Google Play Games (GooglePlayGames.BasicApi): only imported, this keeps the namespace.
namespace GooglePlayGames.BasicApi
{
    internal class Placeholder
    {
    }
}
