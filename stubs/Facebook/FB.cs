// Stand-in for the Facebook SDK's FB: a sign-in and sharing service not rebuilt; it answers as for a player who is not signed in,
// and only a test's own call (SetSignInForTest) makes a sign-in answer signed in.
using System.Collections.Generic;

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate(FBResult result);

    public static class FB
    {
        static string testUserId;
        static bool signedIn;

        /// <summary>False unless a test's sign-in has been answered.</summary>
        public static bool IsLoggedIn { get { return signedIn; } }

        /// <summary>Empty while no player is signed in.</summary>
        public static string UserId { get { return signedIn ? testUserId : string.Empty; } }

        /// <summary>For tests only: the next sign-ins answer signed in as this user; null, cancelled again.</summary>
        public static void SetSignInForTest(string userId)
        {
            testUserId = userId;
            signedIn = signedIn && userId != null;
        }

        /// <summary>Calls onInitComplete at once: the service is ready, with no player signed in.</summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
        {
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>Answers as a sign-in the player cancelled (no error, and still not signed in), unless a test set a user.</summary>
        public static void Login(string scope, FacebookDelegate callback)
        {
            signedIn = testUserId != null;
            if (callback != null) callback(new FBResult(null));
        }

        public static void Logout()
        {
            signedIn = false;
        }

        public static void ActivateApp()
        {
        }

        /// <summary>Shares nothing; a callback gets the error that no player is signed in.</summary>
        public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
        {
            if (callback != null) callback(new FBResult("Not signed in"));
        }
    }
}
