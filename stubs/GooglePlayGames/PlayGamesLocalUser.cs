// Stand-in for Google Play Games (GooglePlayGames.PlayGamesLocalUser): the player, signed in or not.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>The local Play Games player.</summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }
    }
}
