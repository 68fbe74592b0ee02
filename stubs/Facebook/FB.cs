// Stand-in for the Facebook SDK (Facebook.Unity.FB): nobody is logged in and shares are cancelled,
// unless a test sets AcceptLogIn / AcceptShare (or IsLoggedIn).
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Вход и публикация в Facebook; ответ приходит сразу.
    /// </summary>
    public static class FB
    {
        /// <summary>
        /// For tests: the login succeeds.
        /// </summary>
        public static bool AcceptLogIn;

        /// <summary>
        /// For tests: the share succeeds.
        /// </summary>
        public static bool AcceptShare;

        public static bool IsLoggedIn { get; set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            IsLoggedIn = AcceptLogIn;
            callback?.Invoke(new Result(!AcceptLogIn));
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            callback?.Invoke(new Result(!AcceptShare));
        }
    }
}
