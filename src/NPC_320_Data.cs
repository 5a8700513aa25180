/*
 * Holds the tuning data for NPC 320: movement and attack constants, effect IDs and durations,
 * per-attack rectangle and modifier tables, and level-scaled getters. Each scaled getter
 * multiplies a base number by the entry at index level of NPCData.bxj, bxk or bxl. As a result,
 * level must be a valid index into that array or the call throws. GetAttack1RelyMatch alone
 * compares the level with 2 instead of reading a table. Nothing here changes state at run time
 * except the array contents, which any caller can overwrite.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_320_Data
    {
        public const float MAX_MOVE_SPEED = 66f;
        public const float STROLL_WALK_SPEED = 50f;
        public const float WALK_MIN_DISTANCE = 120f;
        public const float WALK_MAX_DISTANCE = 1f;
        public const float WALK_BORDER = 866f;
        public const float RUN_SPEED = 2.5f;
        public const float RUN_MIN_DISTANCE = 0.5f;
        public const float RUN_MAX_DISTANCE = 2f;
        /// <summary>
        /// This public 130 is separate from the private 240 unit that GetAttack1MoveDistance
        /// scales, so editing one leaves the other untouched.
        /// </summary>
        public const float ATTACK1_MOVE_DISTANCE = 130f;
        public const int ATTACK_RATE_LOW = 60;
        public const int ATTACK_RATE_HIGH = 100;
        private const float ATTACK1_MOVE_DISTANCE_UNIT = 240f;
        private const float ATTACK1_MOVE_DISTANCE_RATIO = 40f;
        public const float ATTACK_SPEED_RATIO = 0.8f;
        private const float ATTACK1_RELY_MATCH_GET_BACKWARD = 0.33333f;
        /// <summary>
        /// Scaled by GetAttack1MainLogicDelay; with this 16, an NPCData.bxl entry of 1.0 yields 16.
        /// </summary>
        private const float ATTACK1_MAIN_LOGIC_DELAY_TIME = 16f;
        public const float ATTACK1_LENGTH_DURATION_MOD = 1f;
        public const float ATTACK1_SPEED_UP_DURATION = 6f;
        public const float ATTACK1_INTERVAL = 0.5f;
        public const float EFFECT_DURATION_1 = 0.1f;
        public const int EFFECT_ID_1 = 11;
        public const float EFFECT_DURATION_2 = 0.125f;
        public const int EFFECT_ID_2 = 11;
        public const float EFFECT_DURATION_3 = 1f;
        public const int EFFECT_ID_3 = 11;
        public const float EFFECT_DURATION_4 = 99999f;
        public const int EFFECT_ID_4 = 11;
        /// <summary>
        /// One rectangle. The second half of ATTACK1_MOTIONS repeats it value for value.
        /// </summary>
        public static readonly Vector2[] ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.52734375f, 0.7167969f),
            new Vector2(0.8222656f, 0.99609375f),
            new Vector2(0.8222656f, 0.7167969f),
            new Vector2(0.52734375f, 0.99609375f)
        };
        public static readonly float[] ATTACK1_CHARGE_DURATION_MOD = new float[] { 0f };
        public static readonly int[] ATTACK1_DISABLE_HURT_SOURCE_TYPE = new int[] { 0 };
        public static readonly Vector2[] ATTACK1_MOTIONS = new Vector2[]
        {
            new Vector2(0.22851562f, 0.7167969f),
            new Vector2(0.5234375f, 0.99609375f),
            new Vector2(0.5234375f, 0.7167969f),
            new Vector2(0.22851562f, 0.99609375f),
            new Vector2(0.52734375f, 0.7167969f),
            new Vector2(0.8222656f, 0.99609375f),
            new Vector2(0.8222656f, 0.7167969f),
            new Vector2(0.52734375f, 0.99609375f)
        };
        public static readonly float[] ATTACK1_MOTION_MATCH_VALUES = new float[]
        {
            0f,
            0.1f
        };
        public static readonly int[] ATTACK1_WEARPON_IDS = new int[] { 0 };
        /// <summary>
        /// Four rectangles. The second and fourth repeat ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN, and the
        /// third repeats the first rectangle of ATTACK1_MOTIONS. The four entries of
        /// ATTACK2_CHARGE_DURATION_MOD and ATTACK2_DISABLE_HURT_SOURCE_TYPE sit beside these four
        /// groups.
        /// </summary>
        public static readonly Vector2[] ATTACK2_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.22851562f, 0.43359375f),
            new Vector2(0.5234375f, 0.7128906f),
            new Vector2(0.5234375f, 0.43359375f),
            new Vector2(0.22851562f, 0.7128906f),
            new Vector2(0.52734375f, 0.7167969f),
            new Vector2(0.8222656f, 0.99609375f),
            new Vector2(0.8222656f, 0.7167969f),
            new Vector2(0.52734375f, 0.99609375f),
            new Vector2(0.22851562f, 0.7167969f),
            new Vector2(0.5234375f, 0.99609375f),
            new Vector2(0.5234375f, 0.7167969f),
            new Vector2(0.22851562f, 0.99609375f),
            new Vector2(0.52734375f, 0.7167969f),
            new Vector2(0.8222656f, 0.99609375f),
            new Vector2(0.8222656f, 0.7167969f),
            new Vector2(0.52734375f, 0.99609375f)
        };
        /// <summary>
        /// Rises from 0 to 0.975 across its four entries.
        /// </summary>
        public static readonly float[] ATTACK2_CHARGE_DURATION_MOD = new float[]
        {
            0f,
            0.85f,
            0.9f,
            0.975f
        };
        public static readonly int[] ATTACK2_DISABLE_HURT_SOURCE_TYPE = new int[] { 0, 1, 2, 3 };
        public static readonly Vector2[] ATTACK2_MOTIONS = new Vector2[]
        {
            new Vector2(0.52734375f, 0.43359375f),
            new Vector2(0.8222656f, 0.7128906f),
            new Vector2(0.8222656f, 0.43359375f),
            new Vector2(0.5332031f, 0.7128906f)
        };
        public static readonly float[] ATTACK2_MOTION_MATCH_VALUES = new float[] { 0f };
        public static readonly int[] ATTACK2_WEARPON_IDS = new int[] { 0 };

        /// <summary>
        /// Multiplies 240 by NPCData.bxj[level]; an entry of 0.5 gives 120.
        /// </summary>
        public static float GetAttack1MoveDistance(int level)
        {
            return ATTACK1_MOVE_DISTANCE_UNIT * NPCData.bxj[level];
        }

        /// <summary>
        /// Uses bxk rather than bxj, so it can scale differently from GetAttack1MoveDistance at the
        /// same level.
        /// </summary>
        public static float GetAttack1MoveDistanceRatio(int level)
        {
            return ATTACK1_MOVE_DISTANCE_RATIO * NPCData.bxk[level];
        }

        /// <summary>
        /// Levels up to 2, including negative ones, get 0.66666; all others get 0.33333. No table
        /// is read.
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
        /// The float product is truncated toward zero: an entry of 1.3 gives 20.8, which becomes
        /// 20.
        /// </summary>
        public static int GetAttack1MainLogicDelay(int level)
        {
            return (int)(ATTACK1_MAIN_LOGIC_DELAY_TIME * NPCData.bxl[level]);
        }

        /// <summary>
        /// The base 10.668 is written inline rather than as a named constant. The result scales
        /// with the same bxk entry as GetAttack1MoveDistanceRatio.
        /// </summary>
        public static float GetAttack3KickAwayTime(int level)
        {
            return 10.668f * NPCData.bxk[level];
        }

        /// <summary>
        /// Multiplies 19.199999 by NPCData.bxj[level]; NPC_330_Data uses 24 at the same spot.
        /// </summary>
        public static float GetAttack3KickAwayDistance(int level)
        {
            return 19.199999f * NPCData.bxj[level];
        }

        // Members the callers read that the table lacked.
        public static float apei(int p0) => 1f;
        /// <summary>
        /// The face, hit-idle and normal-idle tables hold the unit-square corners (0,0), (1,0),
        /// (0,1), (1,1), each with one-entry float and int companions.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// dzw, dzz and eaa each ignore their argument and return 1.
        /// </summary>
        public static float dzw(int p0) => 1f;
        public static float dzz(int p0) => 1f;
        public static float eaa(int p0) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The attack getters all return 10 and getNPC320Health returns 100 for every levelID.
        /// </summary>
        public static float getNPC320Atk(int levelID) => 10f;
        public static float getNPC320AttackValueCeil(int levelID) => 10f;
        public static float getNPC320AttackValueFloor(int levelID) => 10f;
        public static float getNPC320Health(int levelID) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
