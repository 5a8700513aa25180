/*
 * Keeps the player's VIP state as static values: the level (in a SafeInt), purchase totals,
 * refresh counts, the revive count and flags, all set by callers through plain setters.
 * InitStatics must run first. It parses VIPGeneralLogicData and builds, for every level from 0 to
 * INT_MAX_VIP_LEVEL, the list of VIPBonusItem rows for the power types that level has. Privilege
 * checks read the data tables at the current level. SetVIPBonusTakenFlag marks the received state
 * on those bonus rows from a server byte array.
 */
using System.Collections.Generic;

namespace QuavaVan {
    public class VIPGeneralLogic {
        public const int VIP_POWER_ON_STRENGTH = 1;
        public const int VIP_POWER_ON_MALMUTE = 2;
        public const int VIP_POWER_ON_RESET_JARS = 3;
        public const int VIP_POWER_ON_AUTO_SWEEP = 4;

        public const int PER_RATION_PRICE = 10;

        public const int PAY_VIP_TYPE_LV_BASE = 1;
        public const int PAY_VIP_TYPE_LV_NORMAL = 2;
        public const int PAY_VIP_TYPE_LV_MAX = 3;

        static protected readonly string[] asyncable_static_fields = new string[] {
		};
        static private bool vip_1_set = false;


        //Game data now
        private static SafeInt cur_VIPLevel;
        private static int cur_accmulated_xBuy_num;
        private static int cur_rationPurchasedNum;
        private static int cur_sexOrderRefreshTimesUsed;
        private static int next_sexID_used;
        private static int num_of_bonus_daily_untaken;
        private static int next_xBuyID_used;
        // The revives the player's VIP rank still has in hand for this level; none until given.
        private static int hard_revive_left;

        private static List<VIPBonusItem>[] vip_bonus_items;

        /// <summary>
        /// Resets the level and the purchase counters; next_sexID_used, next_xBuyID_used,
        /// num_of_bonus_daily_untaken and vip_1_set keep whatever value they held.
        /// </summary>
        public static void InitStatics ()
        {
            cur_VIPLevel = new SafeInt(0);
            cur_accmulated_xBuy_num = 0;
            cur_rationPurchasedNum = 0;
            cur_sexOrderRefreshTimesUsed = 0;
            hard_revive_left = 0;
            VIPGeneralLogicData.ParseLocalData ();

            if (!IsEnable ()) {
                return;
            }

            // The array has one slot more than the top level so that the level itself is the
            // index, from 0 to INT_MAX_VIP_LEVEL.
            vip_bonus_items = new List<VIPBonusItem>[VIPGeneralLogicData.INT_MAX_VIP_LEVEL+1];
            for (int i = 0; i < VIPGeneralLogicData.INT_MAX_VIP_LEVEL + 1; i++) {
                vip_bonus_items [i] = new List < VIPBonusItem> (15);
                // Power types 1 to 15 are tried in order, so each list is sorted by type and a
                // row's index is its power type.
                for (int j = 1; j <= 15; j++) {
                    if (HasPowerOnVIP (j, i)) {
                        int value = VIPGeneralLogicData.GetBonusValueConfig (j, i);
                        string content = VIPGeneralLogicData.GetBonusContent (j, i);
                        vip_bonus_items [i].Add (new VIPBonusItem (j, value, content, i));
                    }
                }
            }
        }

        public static bool IsEnable ()
        {
            return true;
        }

        public static int GetCurVIPLevel ()
        {
            return cur_VIPLevel.value;
        }

        public static void SetCurVIPLevel (int value)
        {
            cur_VIPLevel.value = value;
        }

        public static int GetNumOfBonusUntaken ()
        {
            return num_of_bonus_daily_untaken;
        }

        public static void SetNumOfBonusUntaken (int num)
        {
            num_of_bonus_daily_untaken = num;
        }

        public static float GetToNextVIPDegree ()
        {
            if (GetCurVIPLevel () == VIPGeneralLogicData.INT_MAX_VIP_LEVEL) {
                return 1.0f;
            }

            // Returns the share still to buy: a level needing 100 with 30 accumulated gives 0.7.
            // At the top level the result is fixed at 1.
            float required = VIPGeneralLogicData.RequiredNumForVIPLevelDict [GetCurVIPLevel ()];
            float toReq = required - GetCurAccumulatedXBuyAmount ();
            return toReq / required;
        }

        public static bool HasPowerOnVIP (int type)
        {
            return HasPowerOnVIP (type, GetCurVIPLevel ());
        }

        public static bool HasPowerOnVIP (int type, int level)
        {                                                                                                               
            // The table is indexed by power type first, then by level.
            return VIPGeneralLogicData.IfHasPowerDict [type] [level];
        }

        public static List<VIPBonusItem> GetBonusItemsByLevel (int lv)
        {
            // lv is the index itself, so the lists exist only after InitStatics and only for
            // levels 0 to INT_MAX_VIP_LEVEL.
            return vip_bonus_items [lv];
        }

        public static bool HasEnoughRationToVIPPower (int type)
        {
            bool result = false;
            // Each power type checks a different per-level table for a positive count at the
            // current level; any other type gives false.
            switch (type) {
            case VIP_POWER_ON_STRENGTH:
                result = VIPGeneralLogicData.EnergyToadyBuyingTimeDict [GetCurVIPLevel ()] > 0;
                break;
            case VIP_POWER_ON_MALMUTE:
                    result = VIPGeneralLogicData.TgcMaxInventoryDict [GetCurVIPLevel ()] > 0;
                    break;
            case VIP_POWER_ON_RESET_JARS:
                    result = VIPGeneralLogicData.ResourceProductionCD [GetCurVIPLevel ()] > 0;
                    break;
            case VIP_POWER_ON_AUTO_SWEEP:
                    result = VIPGeneralLogicData.ShadowRealmMaxinventoryDict [GetCurVIPLevel ()] > 0;
                    break;
            default:
                break;
            }   

            return result;
        }

        public static void SetHardRevive(int v) {
            hard_revive_left = v;
        }

        public static int GetHardRevive() {
            return hard_revive_left;
        }

        public static int GetCurRationPurchasedNum() {
            return cur_rationPurchasedNum;
        }

        public static void SetCurRationPurchasedNum(int v) {
            cur_rationPurchasedNum = v;
        }

        public static void SetCurAccumulatedXBuyAmount(int v) {
            cur_accmulated_xBuy_num = v;
        }

        public static int GetCurAccumulatedXBuyAmount() {
            return cur_accmulated_xBuy_num;
        }

        public static void SetNextSexOrderRefreshTime(int v) {
            next_sexID_used = v;
        }

        public static int GetNextSexOrderRefreshTime() {
            return next_sexID_used;
        }

        public static void SetSexOrderRefreshTimeUsed(int v) {
            cur_sexOrderRefreshTimesUsed = v;
        }

        public static int GetSexOrderRefreshTimeUsed() {
            return cur_sexOrderRefreshTimesUsed;
        }

        public static void SetNextXBuyID(int v) {
            next_xBuyID_used = v;
        }

        public static int GetNextXBuyID() {
            return next_xBuyID_used;
        }

        public static bool ShouldAccumlateXBuyResultNum() {
            // Purchases accumulate only once the VIP 1 flag is set and the player is past the
            // tutorial.
            return vip_1_set && TutorialGeneralLogic.BeyongTutor();
        }

        public static void SetVIP1Flag(bool v) {
            vip_1_set = v;
        }

        /// <summary>
        /// Walks levels 1 to INT_MAX_VIP_LEVEL and, on each level's power type 5 row, sets received
        /// when flags[level - 1] is 2. Levels past the array's end become not received, and levels
        /// without a type 5 row are left alone.
        /// </summary>
        public static int SetVIPBonusTakenFlag(byte[] flags) {
            int result = 0;

            for (int i = 1; i <= VIPGeneralLogicData.INT_MAX_VIP_LEVEL; i++) {
                List<VIPBonusItem> arr = vip_bonus_items[i];

                for (int j = 0; j < arr.Count; j++) {
                    if (arr [j].GetIndex () == 5) {
                        bool oldValue = arr [j].HasRecievedBonus ();
                        bool newValue = (i - 1 < flags.Length) ? flags [i - 1] == 2 : false;
                        arr [j].SetRecievedBouns(newValue);
                        // Since the loop climbs, the result is the highest level whose row went
                        // from received to not received, or 0 if none. With flags {2, 0} on two
                        // rows that were both received, level 1 stays true, level 2 becomes false
                        // and 2 is returned.
                        if(oldValue && !newValue)
                            result = i;
                        break;
                    }
                }
            }

            return result;
        }

        // The names callers use for the members above.
        public static int GetCurVIPLev() { return GetCurVIPLevel(); }
        public static int GetVIPLevel() { return GetCurVIPLevel(); }
        public static int VIPLevel() { return GetCurVIPLevel(); }
        public static int GetVipLevel() { return GetCurVIPLevel(); }
        public static int GetMarketRefreshTimes() { return GetSexOrderRefreshTimeUsed(); }
        public static bool HasPrivilege(int type, int level) { return HasPowerOnVIP(type, level); }
        public static int aqtw() { return GetCurVIPLevel(); }
        /// <summary>
        /// Any level above 0 counts as VIP.
        /// </summary>
        public static bool IsCurrentPlayerVIP() { return GetCurVIPLevel() > 0; }
        public static bool TripOnCustomAvatarEnhancement() { return IsEnable(); }
    }
}
