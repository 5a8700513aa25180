namespace QuavaVan
{
    /// <summary>
    /// What the channel the game is built for (GlobalVars.Plat and the language) switches on and
    /// off: store, chat, guild, photo sharing and the Korean store rules.
    /// </summary>
    public class SPGeneralLogic
    {
        private static bool showConnectionDialogInDebug;

        public static bool IsKorea()
        {
            return GlobalVars.Language == Language.KOREA;
        }

        /// <summary>Korean store names carry the marked-down wording.</summary>
        public static bool IsWriteDown()
        {
            return IsKorea();
        }

        /// <summary>The channel's name, sent with the connection request.</summary>
        public static string aqrg()
        {
            return GlobalVars.CURRENT_CHANNEL;
        }

        /// <summary>The in-level photo button is offered.</summary>
        public static bool aagq()
        {
            return !IsKorea();
        }

        public static bool IsBHStoreAvailable()
        {
            return true;
        }

        public static bool IsChatAvailable()
        {
            return true;
        }

        public static bool isSPOpenChat()
        {
            return IsChatAvailable();
        }

        public static bool isGuildOpened()
        {
            return true;
        }

        /// <summary>The channel's own start-up (its SDK) has finished; this build has none to wait for.</summary>
        public static bool SPIsEnded()
        {
            return TheBaseAccountManager.GetInstance() != null;
        }

        public static void UpdateConnectionDialogInDebug(bool show)
        {
            showConnectionDialogInDebug = show;
            SuperDebug.Log(SuperDebug.SECTION.NETWORK, "Connection dialog in debug: " + showConnectionDialogInDebug);
        }
    }
}
