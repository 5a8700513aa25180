/*
 * Holds the fist weapon's tuning constants and three-entry tables that are read by the same index,
 * plus three zero-filled arrays that serve as writable progress counters. Every member is static,
 * so every reader shares one copy of those counters for the whole run.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class Fist_C_Data
    {
        public const int NUM_ACTION_SPE = 2;
        public const float COMBO1_MOVE_RELOCATE_TIME_AIRIAL = 0.05f;
        public const float COMBO1_MOVE_RELOCATE_TIME_ON_GROUND = 0.3f;
        public const float COMBO1_EFFECT_SEARCH_RANGE = 0.1f;
        public const float COMBO1_MOVE_MAX_RELOCATE_DIST = 100f;
        public const float COMBO1_FIRE_COOLDOWN = 0.4f;
        public const float COMBO1_EFFECT_MELEE_COOLDOWN = 0.1f;
        public const int COMBO1_EFFECT_INVASIVE_SAFE_RANGE = 90;
        public const float COMBO2_MOVE_MAX_RELOCATE_DIST = 30f;
        public const float COMBO2_EFFECT_SEARCH_RANGE = 0.5f;
        public const float COMBO2_MOVE_RELOCATE_TIME = 0.47f;
        public const int COMBO2_SPECIALMOVE_TYPE = 200;
        public const int COMBO2_SPECIALMOVE_AND_EFFECT_RANDOM_0_60 = 0;
        public const int COMBO2_SPECIALMOVE_AND_EFFECT_RANDOM_60_100 = 1;
        public const string COMBO2_TEXT_KEY = "TEXT48";
        public const string COMBO2_TEXT_EMPTY = " ";
        public const float ACHI1_TIME_TO_CAST_ON_GROUND = 0.2f;
        public const float ACHI1_TIME_TO_CAST_FLYING = 4.5f;
        /// <summary>
        /// These four tables are read together by one index. Index 1, for example, gives 20
        /// effects, a 0.29 second cooldown and 0.15 seconds per charge.
        /// </summary>
        public static readonly int[] Combo1_LightFire_Effect_Number = new int[] { 15, 20, 25 };
        public static readonly float[] Combo1_LightFire_Cool_Down = new float[] { 0.3f, 0.29f, 0.28f };
        /// <summary>
        /// This refers to the same array object as Combo1_LightFire_Effect_Number, not a copy, so a
        /// write to either array shows in both.
        /// </summary>
        public static readonly int[] Combo1_LightFire_TotalCharge = Combo1_LightFire_Effect_Number;
        public static readonly float[] Combo1_LightFire_Per_Charge_Time = new float[] { 0.13f, 0.15f, 0.17f };
        /// <summary>
        /// These arrays start at zero. readonly only fixes the array reference, so any code may
        /// write the elements, and the values persist for the run.
        /// </summary>
        public static readonly int[] Combo1_LightFire_Current_Charge = new int[3];
        public static readonly int[] Combo1_Current_Effect_Index = new int[3];
        public static readonly int[] Combo2_MultiHit_MAX_Damage = new int[] { 0, 100, 180 };
        public static readonly int[] Combo2_MultiHit_Current_Damage = new int[3];
        /// <summary>
        /// The plain fist's seconds between strikes and its damage a strike, by fist type 0 to 2.
        /// </summary>
        public static readonly float[] attackSpeed = new float[] { 0.5f, 0.45f, 0.4f };
        public static readonly int[] attackValue = new int[] { 20, 30, 40 };
    }
}
