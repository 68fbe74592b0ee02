// Stand-in for the Unity engine (UnityEngine.SocialPlatforms.ILocalUser).
namespace UnityEngine.SocialPlatforms
{
    /// <summary>The signed-in player.</summary>
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}
