/*
 * Answers whether a guide has been seen, using two stores. The first is a server-sent array of
 * 64-bit words, where each guide id maps through WeakGuideGeneralLogicData.intFlagsBit to one bit.
 * The second is player prefs, where a key's presence marks a string-keyed guide as used.
 */
using System;

namespace QuavaVan
{
	public class WeakGuideGeneralLogic
	{
		private static long[] flags = null;
		
		public static void InitStatics ()
		{
			WeakGuideGeneralLogicData.ParseLocalData ();
			flags = null;
		}

        public const string WEAK_GUIDE_TIP_GO_TO_SPECIAL= "tip_go_to_special";
        public const string WEAK_GUIDE_TIP_EVO_UP = "tip_evo_up";
        public const string WEAK_GUIDE_TIP_COMMUNITY = "tip_community";
		
		//args is subtype id
		public static bool CheckFlagWithId (int id)
		{
			// Until InitWeakGuideFlags runs, and for id 0, every guide reads as already seen.
			if(flags == null || id == 0) {
				return true;
			}
			
			// A bit number of 70 gives word 1, bit 6.
			int block = WeakGuideGeneralLogicData.intFlagsBit [id] / 64;
			int open = WeakGuideGeneralLogicData.intFlagsBit [id] % 64;
			return	! ((flags [block] & (1L << open)) == 0);
		}
		
		public static void SetWeakGuideFlagVisited (int id)
		{
			if(flags == null || id == 0) {
				return;
			}
			
			int block = WeakGuideGeneralLogicData.intFlagsBit [id] / 64;
			int open = WeakGuideGeneralLogicData.intFlagsBit [id] % 64;
			flags [block] = flags [block] | (1L << open);
			
			//send server
			SetWeakGuideFlagPacket sendPack = new SetWeakGuideFlagPacket((short)WeakGuideGeneralLogicData.intFlagsBit[id],1);
			bool success = MonoNetworkManagerV2.GetInstance().SendPack(sendPack);
		}
		
		public static void InitWeakGuideFlags (byte size, long[] value)
		{	
			string temp = string.Empty;
			flags = new long[size];
			for (int i = 0; i < size; i ++) {
				flags [i] = value [i];
                // Logs each word in binary, padded to at least 8 digits.
                temp += Convert.ToString(flags[i], 2).PadLeft(8, '0');
			}
            SuperDebug.Log(1, temp);
		}

		// args is string key
        public static bool IsFirstTimeUsed(string args)
		{
			if(args == null || args.Length == 0) {
				return true;
			}

            return !LanraRaGameDataV2.GetInstance().CheckPlayerPrefsHasKey(args);
		}
		
        public static void SetFlagUsed (string args)
		{
            // Only the key's presence matters to IsFirstTimeUsed; the stored 0 is never read here.
            LanraRaGameDataV2.GetInstance().SetPlayerPrefsIntValue(args, 0);
		}

        // The names callers use for the members above.
        public static bool IsWeakGuideExist(string args) { return IsFirstTimeUsed(args); }
        public static bool GetIsComplete(int id) { return CheckFlagWithId(id); }
	}
}
