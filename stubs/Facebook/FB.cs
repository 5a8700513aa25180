// Stand-in for the Facebook SDK's FB: a sign-in and sharing service not rebuilt; it answers as for a player who is not signed in.
using System.Collections.Generic;

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate(FBResult result);

    public static class FB
    {
        /// <summary>Always false: no player is signed in.</summary>
        public static bool IsLoggedIn { get { return false; } }

        /// <summary>Empty while no player is signed in.</summary>
        public static string UserId { get { return string.Empty; } }

        /// <summary>Calls onInitComplete at once: the service is ready, with no player signed in.</summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
        {
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>Answers as a sign-in the player cancelled: no error, and still not signed in.</summary>
        public static void Login(string scope, FacebookDelegate callback)
        {
            if (callback != null) callback(new FBResult(null));
        }

        public static void Logout()
        {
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
