/*
 * Holds the fixed tuning data for NPC 310: movement and attack constants, effect durations and
 * IDs, and readonly Vector2, float and int tables grouped per attack. The Get methods take a
 * level, multiply a private base constant by the entry at that index of NPCData.bxj, bxk or bxl,
 * and return the product. GetAttack1RelyMatch is the exception: it picks one of two fixed values
 * by comparing the level with 2. The class keeps no state besides these static tables, so every
 * caller reads the same arrays and no call order is needed.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_310_Data
    {
        /// <summary>
        /// These public values are const, so the compiler copies them into every calling assembly
        /// at build time. After changing one, each assembly that reads it must be rebuilt to see
        /// the new value.
        /// </summary>
        public const float MAX_MOVE_SPEED = 500f;
        public const float STROLL_WALK_SPEED = 450f;
        public const float WALK_MIN_DISTANCE = 120f;
        public const float WALK_MAX_DISTANCE = 1f;
        public const float WALK_BORDER = 866f;
        public const float RUN_SPEED = 300f;
        public const float RUN_MIN_DISTANCE = 600f;
        public const float RUN_MAX_DISTANCE = 1f;
        public const float ATTACK1_DISTANCE = 100f;
        public const float ATTACK1_DURATION = 3f;
        public const float ATTACK1_PLAY_SPEED = 1.033f;
        public const float ATTACK2_DISTANCE = 200f;
        public const float ATTACK2_ANGLE = 60f;
        public const float ATTACK3_DISTANCE = 260f;
        public const float ATTACK3_MIN_DISTANCE = 80f;
        public const float ATTACK3_DURATION = 6f;
        public const float ATTACK3_PLAY_SPEED = 1.033f;
        public const float ATTACK4_DISTANCE = 250f;
        public const float ATTACK4_ANGLE = 60f;
        public const float ATTACK5_DISTANCE = 500f;
        public const float ATTACK5_ANGLE = 60f;
        public const float ATTACK6_DISTANCE = 400f;
        public const float ATTACK_SPEED_RATIO = 0.8f;
        public const int ATTACK_RATE_LOW = 60;
        public const int ATTACK_RATE_HIGH = 100;
        public const float ATTACK1_INTERVAL = 0.5f;
        /// <summary>
        /// These private units are reachable only through the Get methods below. Each one scales
        /// its getter's result at every level at once; doubling 60, for example, doubles
        /// GetAttack1AnimatorSpeed at all levels.
        /// </summary>
        private const float ATTACK1_ANIMATOR_SPEED_UNIT = 60f;
        private const float ATTACK1_GET_AT_RIGHT_TIME_UNIT = 1f;
        private const float ATTACK1_MAX_CHARGE_TIME = 30f;
        private const float ATTACK1_RELY_MATCH_GET_BACKWARD = 0.33333f;
        private const float ATTACK1_MAIN_LOGIC_DELAY_TIME = 7f;
        public const float EFFECT_DURATION_1 = 0.1f;
        public const int EFFECT_ID_1 = 15;
        public const float EFFECT_DURATION_2 = 0.125f;
        public const int EFFECT_ID_2 = 15;
        public const float EFFECT_DURATION_3 = 1f;
        public const int EFFECT_ID_3 = 15;
        public const float EFFECT_DURATION_4 = 99999f;
        public const int EFFECT_ID_4 = 15;
        public const float EFFECT_DURATION_5 = 0.05f;
        public const int EFFECT_ID_5 = 16;
        /// <summary>
        /// The four entries list (minX, minY), (maxX, maxY), (maxX, minY), (minX, maxY) of one
        /// rectangle. The readonly modifier only stops the field from being pointed at another
        /// array. Any caller can still overwrite elements, and every other reader then sees the
        /// change.
        /// </summary>
        public static readonly Vector2[] ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.49414062f, 0.66796875f),
            new Vector2(0.7558594f, 0.99609375f),
            new Vector2(0.7558594f, 0.66796875f),
            new Vector2(0.49414062f, 0.99609375f)
        };
        /// <summary>
        /// These hold one entry each, as ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN holds one four-point
        /// group; the ATTACK2 versions hold four entries alongside four groups.
        /// </summary>
        public static readonly float[] ATTACK1_CHARGE_DURATION_MOD = new float[] { 0f };
        public static readonly int[] ATTACK1_DISABLE_HURT_SOURCE_TYPE = new int[] { 0 };
        /// <summary>
        /// Two rectangles. The second repeats ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN value for value, so
        /// editing only one of the two makes them differ.
        /// </summary>
        public static readonly Vector2[] ATTACK1_MOTIONS = new Vector2[]
        {
            new Vector2(0.00390625f, 0.25f),
            new Vector2(0.265625f, 0.578125f),
            new Vector2(0.265625f, 0.25f),
            new Vector2(0.00390625f, 0.578125f),
            new Vector2(0.49414062f, 0.66796875f),
            new Vector2(0.7558594f, 0.99609375f),
            new Vector2(0.7558594f, 0.66796875f),
            new Vector2(0.49414062f, 0.99609375f)
        };
        public static readonly float[] ATTACK1_MOTION_MATCH_VALUES = new float[]
        {
            0f,
            0.1f
        };
        public static readonly int[] ATTACK1_WEARPON_IDS = new int[] { 0 };
        /// <summary>
        /// Sixteen entries, forming four rectangles. The second and fourth repeat
        /// ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN, and the third repeats the first rectangle of
        /// ATTACK1_MOTIONS.
        /// </summary>
        public static readonly Vector2[] ATTACK2_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.22851562f, 0.66796875f),
            new Vector2(0.49023438f, 0.99609375f),
            new Vector2(0.49023438f, 0.66796875f),
            new Vector2(0.22851562f, 0.99609375f),
            new Vector2(0.49414062f, 0.66796875f),
            new Vector2(0.7558594f, 0.99609375f),
            new Vector2(0.7558594f, 0.66796875f),
            new Vector2(0.49414062f, 0.99609375f),
            new Vector2(0.00390625f, 0.25f),
            new Vector2(0.265625f, 0.578125f),
            new Vector2(0.265625f, 0.25f),
            new Vector2(0.00390625f, 0.578125f),
            new Vector2(0.49414062f, 0.66796875f),
            new Vector2(0.7558594f, 0.99609375f),
            new Vector2(0.7558594f, 0.66796875f),
            new Vector2(0.49414062f, 0.99609375f)
        };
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
            new Vector2(0.26953125f, 0.3359375f),
            new Vector2(0.53125f, 0.6640625f),
            new Vector2(0.53125f, 0.3359375f),
            new Vector2(0.26953125f, 0.6640625f)
        };
        public static readonly float[] ATTACK2_MOTION_MATCH_VALUES = new float[] { 0f };
        public static readonly int[] ATTACK2_WEARPON_IDS = new int[] { 0 };
        public static readonly Vector2[] ATTACK3_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.78125f, 0.2109375f),
            new Vector2(0.89453125f, 0.34765625f),
            new Vector2(0.89453125f, 0.2109375f),
            new Vector2(0.78125f, 0.34765625f),
            new Vector2(0.8222656f, 0.3515625f),
            new Vector2(0.9589844f, 0.48242188f),
            new Vector2(0.9589844f, 0.3515625f),
            new Vector2(0.8222656f, 0.48242188f),
            new Vector2(0.6386719f, 0.19726562f),
            new Vector2(0.77734375f, 0.36914062f),
            new Vector2(0.77734375f, 0.19726562f),
            new Vector2(0.6386719f, 0.36914062f)
        };
        /// <summary>
        /// All four entries are (0, 0).
        /// </summary>
        public static readonly Vector2[] ATTACK3_CHARGE_SOUND_POINT = new Vector2[]
        {
            new Vector2(0f, 0f),
            new Vector2(0f, 0f),
            new Vector2(0f, 0f),
            new Vector2(0f, 0f)
        };

        /// <summary>
        /// Multiplies 60 by NPCData.bxj[level]; an entry of 1.5 gives 90. level is used directly as
        /// an index, so a negative value or one past the end of the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static float GetAttack1AnimatorSpeed(int level)
        {
            return ATTACK1_ANIMATOR_SPEED_UNIT * NPCData.bxj[level];
        }

        /// <summary>
        /// This getter and GetAttack1MaxChargeTime scale by the same NPCData.bxk entry. At any
        /// level, the max charge time therefore stays 30 times this value.
        /// </summary>
        public static float GetAttack1GetAtRightTime(int level)
        {
            return ATTACK1_GET_AT_RIGHT_TIME_UNIT * NPCData.bxk[level];
        }

        public static float GetAttack1MaxChargeTime(int level)
        {
            return ATTACK1_MAX_CHARGE_TIME * NPCData.bxk[level];
        }

        /// <summary>
        /// Any level of 2 or less, negative ones included, gets 0.66666; every higher level gets
        /// 0.33333. No NPCData table is read, so no level value can make this throw.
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
        /// The cast truncates toward zero, so an entry of 1.3 turns 9.1 into 9.
        /// </summary>
        public static int GetAttack1MainLogicDelay(int level)
        {
            return (int)(ATTACK1_MAIN_LOGIC_DELAY_TIME * NPCData.bxl[level]);
        }

        // Members the callers read that the table lacked.
        public static readonly Vector2[] _310_C10_UV = new Vector2[4];
        /// <summary>
        /// new Vector2[4] yields four (0, 0) entries, as _310_C10_UV does.
        /// </summary>
        public static readonly Vector2[] _310_C10_UV_RANGE = new Vector2[4];
        /// <summary>
        /// Ignores p0 and returns 1 for every input; dyf does the same.
        /// </summary>
        public static float apeh(int p0) => 1f;
        /// <summary>
        /// The corners of the unit square appear here in the order (0,0), (1,0), (0,1), (1,1), not
        /// in the rectangle order used above. FlapFaceFrames, HIT_IDLE_00 and NORMAL_IDLE_00 repeat
        /// these values, each paired with one-entry float and int tables.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static float dyf(int p0) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Floor and ceiling both return 10 whatever levelID is, so the two bounds are equal at
        /// every level.
        /// </summary>
        public static float getNPC310AttackValueCeil(int levelID) => 10f;
        public static float getNPC310AttackValueFloor(int levelID) => 10f;
        public static float getNPC310Defense(int levelID) => 1f;
        public static float getNPC310DefenseValueCeil(int levelID) => 1f;
        /// <summary>
        /// Returns 100 for every levelID; none of these stat getters reads its argument.
        /// </summary>
        public static float getNPC310Health(int levelID) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
