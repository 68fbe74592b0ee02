// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): the sign-in platform; nobody is signed in unless a test signs in.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>The Play Games social platform.</summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public ILocalUser localUser => user;

        /// <summary>Makes the platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>For tests: the player signs in.</summary>
        public void SignInForTest()
        {
            user.authenticated = true;
        }

        public void SignOut()
        {
            user.authenticated = false;
        }
    }
}
