/*
 * Holds the tuning data for NPC 330, laid out like NPC_320_Data. The differences are the run
 * minimum distance, a shorter ATTACK1 speed-up duration, effect ID 12, different rectangle values
 * and a kick-away distance base of 24. Level-scaled getters multiply a base number by NPCData.bxj,
 * bxk or bxl at index level, so an out-of-range level throws IndexOutOfRangeException.
 * GetAttack1RelyMatch compares level with 2 instead. The stat getters at the end ignore their
 * grade argument and return fixed numbers.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class NPC_330_Data
    {
        public const float MAX_MOVE_SPEED = 66f;
        public const float STROLL_WALK_SPEED = 50f;
        public const float WALK_MIN_DISTANCE = 120f;
        public const float WALK_MAX_DISTANCE = 1f;
        public const float WALK_BORDER = 866f;
        public const float RUN_SPEED = 2.5f;
        /// <summary>
        /// 1 here, against 0.5 in NPC_320_Data; the run maximum of 2 is the same in both.
        /// </summary>
        public const float RUN_MIN_DISTANCE = 1f;
        public const float RUN_MAX_DISTANCE = 2f;
        public const float ATTACK1_MOVE_DISTANCE = 130f;
        public const int ATTACK_RATE_LOW = 60;
        public const int ATTACK_RATE_HIGH = 100;
        /// <summary>
        /// These private units reach callers only through GetAttack1MoveDistance and
        /// GetAttack1MoveDistanceRatio, so each change applies at every level.
        /// </summary>
        private const float ATTACK1_MOVE_DISTANCE_UNIT = 240f;
        private const float ATTACK1_MOVE_DISTANCE_RATIO = 40f;
        public const float ATTACK_SPEED_RATIO = 0.8f;
        private const float ATTACK1_RELY_MATCH_GET_BACKWARD = 0.33333f;
        private const float ATTACK1_MAIN_LOGIC_DELAY_TIME = 16f;
        public const float ATTACK1_LENGTH_DURATION_MOD = 1f;
        /// <summary>
        /// 4 here, against 6 in NPC_320_Data.
        /// </summary>
        public const float ATTACK1_SPEED_UP_DURATION = 4f;
        public const float ATTACK1_INTERVAL = 0.5f;
        public const float EFFECT_DURATION_1 = 0.1f;
        public const int EFFECT_ID_1 = 12;
        public const float EFFECT_DURATION_2 = 0.125f;
        public const int EFFECT_ID_2 = 12;
        public const float EFFECT_DURATION_3 = 1f;
        public const int EFFECT_ID_3 = 12;
        public const float EFFECT_DURATION_4 = 99999f;
        public const int EFFECT_ID_4 = 12;
        /// <summary>
        /// One rectangle. The second half of ATTACK1_MOTIONS repeats it value for value.
        /// </summary>
        public static readonly Vector2[] ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.4453125f, 0.40234375f),
            new Vector2(0.71875f, 0.6621094f),
            new Vector2(0.71875f, 0.40234375f),
            new Vector2(0.4453125f, 0.6621094f)
        };
        public static readonly float[] ATTACK1_CHARGE_DURATION_MOD = new float[] { 0f };
        public static readonly int[] ATTACK1_DISABLE_HURT_SOURCE_TYPE = new int[] { 0 };
        public static readonly Vector2[] ATTACK1_MOTIONS = new Vector2[]
        {
            new Vector2(0.30078125f, 0.0078125f),
            new Vector2(0.57421875f, 0.26757812f),
            new Vector2(0.57421875f, 0.0078125f),
            new Vector2(0.30078125f, 0.26757812f),
            new Vector2(0.4453125f, 0.40234375f),
            new Vector2(0.71875f, 0.6621094f),
            new Vector2(0.71875f, 0.40234375f),
            new Vector2(0.4453125f, 0.6621094f)
        };
        public static readonly float[] ATTACK1_MOTION_MATCH_VALUES = new float[]
        {
            0f,
            0.1f
        };
        public static readonly int[] ATTACK1_WEARPON_IDS = new int[] { 0 };
        /// <summary>
        /// Four rectangles. The second and fourth repeat ATTACK1_CHARGE_AT_RIGHT_TIME_SIGN, and the
        /// third repeats the first rectangle of ATTACK1_MOTIONS.
        /// </summary>
        public static readonly Vector2[] ATTACK2_CHARGE_AT_RIGHT_TIME_SIGN = new Vector2[]
        {
            new Vector2(0.72265625f, 0.7363281f),
            new Vector2(0.99609375f, 0.99609375f),
            new Vector2(0.99609375f, 0.7363281f),
            new Vector2(0.72265625f, 0.99609375f),
            new Vector2(0.4453125f, 0.40234375f),
            new Vector2(0.71875f, 0.6621094f),
            new Vector2(0.71875f, 0.40234375f),
            new Vector2(0.4453125f, 0.6621094f),
            new Vector2(0.30078125f, 0.0078125f),
            new Vector2(0.57421875f, 0.26757812f),
            new Vector2(0.57421875f, 0.0078125f),
            new Vector2(0.30078125f, 0.26757812f),
            new Vector2(0.4453125f, 0.40234375f),
            new Vector2(0.71875f, 0.6621094f),
            new Vector2(0.71875f, 0.40234375f),
            new Vector2(0.4453125f, 0.6621094f)
        };
        public static readonly float[] ATTACK2_CHARGE_DURATION_MOD = new float[]
        {
            0f,
            0.85f,
            0.9f,
            0.975f
        };
        public static readonly int[] ATTACK2_DISABLE_HURT_SOURCE_TYPE = new int[] { 0, 1, 2, 3 };
        /// <summary>
        /// Rectangle corners in the order (minX, minY), (maxX, maxY), (maxX, minY), (minX, maxY).
        /// </summary>
        public static readonly Vector2[] ATTACK2_MOTIONS = new Vector2[]
        {
            new Vector2(0.72265625f, 0.47265625f),
            new Vector2(0.99609375f, 0.7324219f),
            new Vector2(0.99609375f, 0.47265625f),
            new Vector2(0.72265625f, 0.7324219f)
        };
        public static readonly float[] ATTACK2_MOTION_MATCH_VALUES = new float[] { 0f };
        public static readonly int[] ATTACK2_WEARPON_IDS = new int[] { 0 };

        /// <summary>
        /// Multiplies 240 by NPCData.bxj[level]; an entry of 1.25 gives 300.
        /// </summary>
        public static float GetAttack1MoveDistance(int level)
        {
            return ATTACK1_MOVE_DISTANCE_UNIT * NPCData.bxj[level];
        }

        public static float GetAttack1MoveDistanceRatio(int level)
        {
            return ATTACK1_MOVE_DISTANCE_RATIO * NPCData.bxk[level];
        }

        /// <summary>
        /// A level of 2 or below returns 0.66666; anything above returns 0.33333.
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
        /// Truncates toward zero: an entry of 0.9 gives 14.4, which becomes 14.
        /// </summary>
        public static int GetAttack1MainLogicDelay(int level)
        {
            return (int)(ATTACK1_MAIN_LOGIC_DELAY_TIME * NPCData.bxl[level]);
        }

        /// <summary>
        /// Uses the same 10.668 base as NPC_320_Data, so both NPCs share kick-away time at equal
        /// levels.
        /// </summary>
        public static float GetAttack3KickAwayTime(int level)
        {
            return 10.668f * NPCData.bxk[level];
        }

        /// <summary>
        /// Base 24 where NPC_320_Data uses 19.199999; at an entry of 1.0 this returns 24.
        /// </summary>
        public static float GetAttack3KickAwayDistance(int level)
        {
            return 24f * NPCData.bxj[level];
        }

        // Members the callers read that the table lacked.
        public static float apej(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// ebo, ebr and ebs ignore p0 and return 1; apej does the same.
        /// </summary>
        public static float ebo(int p0) => 1f;
        public static float ebr(int p0) => 1f;
        public static float ebs(int p0) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These getters take grade but never read it. Attack returns 10, defence 1 and speed 100
        /// at every grade.
        /// </summary>
        public static float get_metal_attack(int grade) => 10f;
        public static float get_metal_defence(int grade) => 1f;
        public static float get_physical_attack(int grade) => 10f;
        public static float get_speed(int grade) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
