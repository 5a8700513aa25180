/*
 * Holds the tuning data for NPC 360: movement and attack constants, effect ID 8, charge rectangle
 * tables for two attacks, and shoot-back and rely getters. The shoot-back getters return fixed
 * numbers whatever the level. GetAttack1RelyTime and GetAttack1AnimatorSpeed scale a private unit
 * by NPCData.bxj or bxl at index level. GetAttack1RelyMatch compares level with 2. All data is
 * static, and callers share the same array instances.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_360_Data
    {
        public const float MAX_MOVE_SPEED = 66f;
        public const float STROLL_WALK_SPEED = 66f;
        public const float WALK_MIN_DISTANCE = 120f;
        public const float WALK_MAX_DISTANCE = 1f;
        public const float WALK_BORDER = 866f;
        public const float RUN_SPEED = 5f;
        public const float RUN_MIN_DISTANCE = 1.6f;
        public const float RUN_MAX_DISTANCE = 100f;
        public const float ATTACK1_MOVE_SPEED_UP = 10f;
        /// <summary>
        /// Each minimum here equals its paired maximum: 0.5 for the shoot-back bullet pair and 2.5
        /// for the ATTACK1 pair.
        /// </summary>
        public const float ATTACK1_SHOOT_BACK_BULLET_MIN_DISTANCE = 0.5f;
        public const float ATTACK1_MIN_DISTANCE = 2.5f;
        public const float ATTACK1_SHOOT_BACK_BULLET_MAX_DISTANCE = 0.5f;
        public const float ATTACK1_MAX_DISTANCE = 2.5f;
        /// <summary>
        /// 400 here, where the other NPC tables use 0.5 for ATTACK1_INTERVAL.
        /// </summary>
        public const float ATTACK1_INTERVAL = 400f;
        public const int ATTACK_RATE_LOW = 60;
        public const int ATTACK_RATE_HIGH = 100;
        private const float ATTACK1_RELY_TIME_UNIT = 160f;
        private const float ATTACK1_RELY_MATCH_GET_BACKWARD = 0.33333f;
        /// <summary>
        /// Scaled by bxl in GetAttack1AnimatorSpeed and then truncated, so the .5 is lost whenever
        /// the entry is 1.
        /// </summary>
        private const float ATTACK1_ANIMATOR_SPEED_UNIT = 10.5f;
        public const float EFFECT_DURATION_1 = 0.1f;
        public const int EFFECT_ID_1 = 8;
        public const float EFFECT_DURATION_2 = 0.125f;
        public const int EFFECT_ID_2 = 8;
        public const float EFFECT_DURATION_3 = 1f;
        public const int EFFECT_ID_3 = 8;
        public const float EFFECT_DURATION_4 = 99999f;
        public const int EFFECT_ID_4 = 8;
        public static readonly Vector2[] ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.40820312f, 0.00390625f),
            new Vector2(0.80859375f, 0.33203125f),
            new Vector2(0.80859375f, 0.00390625f),
            new Vector2(0.40820312f, 0.33203125f)
        };
        public static readonly float[] ATTACK1_CHARGE_DURATION_MOD = new float[] { 0f };
        public static readonly int[] ATTACK1_DISABLE_HURT_SOURCE_TYPE = new int[] { 0 };
        /// <summary>
        /// Named ATTACK1_CHARGE_MOTIONS rather than ATTACK1_MOTIONS. Unlike the other NPC tables,
        /// neither rectangle equals ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN.
        /// </summary>
        public static readonly Vector2[] ATTACK1_CHARGE_MOTIONS = new Vector2[]
        {
            new Vector2(0.00390625f, 0.66796875f),
            new Vector2(0.40429688f, 0.99609375f),
            new Vector2(0.40429688f, 0.66796875f),
            new Vector2(0.00390625f, 0.99609375f),
            new Vector2(0.40820312f, 0.66796875f),
            new Vector2(0.80859375f, 0.99609375f),
            new Vector2(0.80859375f, 0.66796875f),
            new Vector2(0.40820312f, 0.99609375f)
        };
        public static readonly float[] ATTACK1_CHARGE_MOTION_MATCH_VALUES = new float[]
        {
            0f,
            0.1f
        };
        public static readonly int[] ATTACK1_WEARPON_IDS = new int[] { 0 };
        /// <summary>
        /// Four rectangles. The second and fourth repeat the second rectangle of
        /// ATTACK1_CHARGE_MOTIONS, and the third repeats its first.
        /// </summary>
        public static readonly Vector2[] ATTACK2_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.00390625f, 0.28710938f),
            new Vector2(0.40429688f, 0.6152344f),
            new Vector2(0.40429688f, 0.28710938f),
            new Vector2(0.00390625f, 0.6152344f),
            new Vector2(0.40820312f, 0.66796875f),
            new Vector2(0.80859375f, 0.99609375f),
            new Vector2(0.80859375f, 0.66796875f),
            new Vector2(0.40820312f, 0.99609375f),
            new Vector2(0.00390625f, 0.66796875f),
            new Vector2(0.40429688f, 0.99609375f),
            new Vector2(0.40429688f, 0.66796875f),
            new Vector2(0.00390625f, 0.99609375f),
            new Vector2(0.40820312f, 0.66796875f),
            new Vector2(0.80859375f, 0.99609375f),
            new Vector2(0.80859375f, 0.66796875f),
            new Vector2(0.40820312f, 0.99609375f)
        };
        public static readonly float[] ATTACK2_CHARGE_DURATION_MOD = new float[]
        {
            0f,
            0.85f,
            0.9f,
            0.975f
        };
        public static readonly int[] ATTACK2_DISABLE_HURT_SOURCE_TYPE = new int[] { 0, 1, 2, 3 };
        public static readonly Vector2[] ATTACK2_CHARGE_MOTIONS = new Vector2[]
        {
            new Vector2(0.40820312f, 0.3359375f),
            new Vector2(0.80859375f, 0.6640625f),
            new Vector2(0.80859375f, 0.3359375f),
            new Vector2(0.40820312f, 0.6640625f)
        };
        public static readonly float[] ATTACK2_CHARGE_MOTION_MATCH_VALUES = new float[] { 0f };
        public static readonly int[] ATTACK2_WEARPON_IDS = new int[] { 0 };

        /// <summary>
        /// Returns 100 without reading level, so it never indexes NPCData and gives the same value
        /// at every level; the other shoot-back getters below behave the same way.
        /// </summary>
        public static float GetAttack1ShootBackSpeed1(int level)
        {
            return 100f;
        }

        public static float GetAttack1ShootBackSpeed2(int level)
        {
            return 10f;
        }

        public static float GetAttack1ShootBackDuration1(int level)
        {
            return 0.5f;
        }

        public static float GetAttack1ShootBackDuration2(int level)
        {
            return 2.5f;
        }

        /// <summary>
        /// The second shoot-back durations, 0.5 and 2.5, equal the first pair.
        /// </summary>
        public static float GetAttack1SecondShootBackDuration1(int level)
        {
            return 0.5f;
        }

        public static float GetAttack1SecondShootBackDuration2(int level)
        {
            return 2.5f;
        }

        public static float GetAttack1SecondShootBackShootPlateRatio(int level)
        {
            return 400f;
        }

        /// <summary>
        /// Multiplies 160 by NPCData.bxj[level]; an entry of 0.75 gives 120.
        /// </summary>
        public static float GetAttack1RelyTime(int level)
        {
            return ATTACK1_RELY_TIME_UNIT * NPCData.bxj[level];
        }

        /// <summary>
        /// Levels of 2 or less return 0.66666; higher levels return 0.33333.
        /// </summary>
        public static float GetAttack1RelyMatch(int level)
        {
            if (level <= 2)
            {
                return 0.66666f;
            }
            return ATTACK1_RELY_MATCH_GET_BACKWARD;
        }

        /// <summary>
        /// The cast truncates toward zero: an entry of 1.0 gives 10.5, which becomes 10, and 2.0
        /// gives exactly 21.
        /// </summary>
        public static int GetAttack1AnimatorSpeed(int level)
        {
            return (int)(ATTACK1_ANIMATOR_SPEED_UNIT * NPCData.bxl[level]);
        }

        // Members the callers read that the table lacked.
        public static float apem(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// eho through ehw ignore their argument; ehp returns 100 and the rest return 1.
        /// </summary>
        public static float eho(int nextPlaceID) => 1f;
        public static float ehp(int nextPlaceID) => 100f;
        public static float ehq(int nextPlaceID) => 1f;
        public static float ehr(int nextPlaceID) => 1f;
        public static float ehs(int nextPlaceID) => 1f;
        public static float eht(int nextPlaceID) => 1f;
        public static float ehu(int nextPlaceID) => 1f;
        public static float ehv(int p0) => 1f;
        public static float ehw(int nextPlaceID) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// HIT_IDLE_00 and NORMAL_IDLE_00 hold the unit-square corners, each with one-entry float
        /// and int companion tables.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
