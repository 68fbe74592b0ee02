// Stand-in for the Unity engine (UnityEngine.SocialPlatforms.ISocialPlatform).
namespace UnityEngine.SocialPlatforms
{
    /// <summary>A social platform (Game Center, Play Games).</summary>
    public interface ISocialPlatform
    {
    }
}
