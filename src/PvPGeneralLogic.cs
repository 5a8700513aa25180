using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>PvP rules, the player's PvP log and the time it was last asked for.</summary>
    public class PvPGeneralLogic
    {
        /// <summary>In PvP no effect (stun, sheep, blind ...) procs with a chance above this.</summary>
        public const float EFFECT_PROB_CAP = 0.5f;
        private static int lastLogRequestTime;
        private static List<PvPLogItem> log = new List<PvPLogItem>();

        public static float aaee { get { return EFFECT_PROB_CAP; } }

        public static int aqrd()
        {
            return lastLogRequestTime;
        }

        public static void aaeq(int serverSeconds)
        {
            lastLogRequestTime = serverSeconds;
        }

        /// <summary>The log as the server sends it (171), newest first.</summary>
        public static void SetLog(List<PvPLogItem> fights)
        {
            log = fights;
        }

        /// <summary>A committed fight (169) goes to the top of the log.</summary>
        public static void AddLog(PvPLogItem fight)
        {
            log.Insert(0, fight);
        }

        public static List<PvPLogItem> GetLog()
        {
            return log;
        }
    }
}
