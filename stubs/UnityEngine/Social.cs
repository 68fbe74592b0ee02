// Stand-in for the Unity engine (UnityEngine.Social): the active social platform, set by whoever activates one.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>Social platform access.</summary>
    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
    }
}
