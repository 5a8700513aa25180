namespace QuavaVan
{
    /// <summary>PvP rules and the time the PvP log was last asked for.</summary>
    public class PvPGeneralLogic
    {
        /// <summary>In PvP no effect (stun, sheep, blind ...) procs with a chance above this.</summary>
        public const float EFFECT_PROB_CAP = 0.5f;
        private static int lastLogRequestTime;

        public static float aaee { get { return EFFECT_PROB_CAP; } }

        public static int aqrd()
        {
            return lastLogRequestTime;
        }

        public static void aaeq(int serverSeconds)
        {
            lastLogRequestTime = serverSeconds;
        }
    }
}
