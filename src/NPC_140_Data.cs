/*
 * Holds the fixed tuning numbers and point tables for one NPC kind with a regular attack and a
 * timed special attack. Everything is stored as public constants and static readonly arrays, with
 * no instance state. Three getters scale a private base by an entry from NPCData's STATUS_LIST,
 * SECONDARY_STATUS_LIST or DISTANCE_STATUS_LIST at the given index, and one returns a constant.
 * The members after the existing comment near the end return fixed values whatever level they get.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_140_Data
	{
        public const float FORWARD_SPEED = 70f;
        public const float BACKWARD_SPEED = 80f;
        public const float BACK_DIST = 120f;
        public const float ATK_SPEED_BASE = 1f;
        public const float ATK_TIME = 866f;
        /// <summary>
        /// None of these public consts are read in this class, and callers receive their values at
        /// compile time. The SPECIAL_ATK_ timings are plain numbers and are not scaled by any
        /// status list.
        /// </summary>
        public const float ATK_PRE_TIME = 0.4f;
        public const float BACK_DIST_ON_AI = 2f;
        public const float BACK_DIST_ON_ATTACK = 90f;
        public const float ATTACK_WAIT_TIME = 45f;
        public const float ATK_01_ANGLE = 100f;
        public const float STUN_LIMIT_TIME = 0.8f;
        public const float ATK_01_DIST_HORIZONTAL = 60f;
        public const float ATK_01_EFFECT_EXIST_TIME = 3f;
        public const float ATK_01_EFFECT_DESPAWN_TIME = 3f;
        public const float ATK_01_TIMES_LIMIT = 10f;
        public const float SPECIAL_CD = 20f;
        public const float SPECIAL_ATK_SPAWN_LIMIT_RANGE = 750f;
        public const float SPECIAL_ATK_TIME = 2.17f;
        public const float SPECIAL_ATK_EFFECT_BEGIN_TIME = 0.99f;
        public const float SPECIAL_ATK_01_TIME = 0.26f;
        public const float SPECIAL_ATK_01_SPAWN_INTERVAL = 1.25f;
        public const float SPECIAL_ATK_01_SPAWN_OFFSET = 0.0833f;
        public const float SPECIAL_ATK_01_DESPAWN_TIME = 0.936f;
        public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
        public const int HEALTH_HARVESTING_COST_ID = 100;
        /// <summary>
        /// The private bases feed the getters. LITE_ATK_01_ANGLE (60) is the base of
        /// GetATK_time_limit, LITE_SPECIAL_CD (20) of GetSPECIAL_CD_LIMIT, and
        /// LITE_ATK_01_TIMES_LIMIT (6) of GetBack_DIST. LITE_SPECIAL_CD equals the public
        /// SPECIAL_CD, but editing one does not change the other.
        /// </summary>
        private const float LITE_ATK_01_ANGLE = 60f;
        private const float LITE_SPECIAL_CD = 20f;
        private const float LITE_ATK_SPEED_BASE = 0.33333f;
        private const float LITE_ATK_01_TIMES_LIMIT = 6f;
        public const float ALERTNESS = 0.1f;
        /// <summary>
        /// The four curve-frame constants all hold 15 and must each be edited separately.
        /// </summary>
        public const int DEFAULT_CURVE_FRAME = 15;
        public const float CURVE_INTERVAL_FRAME = 0.125f;
        public const int FULL_TURN_CURVE_FRAME = 15;
        public const float STAY_TIME = 1f;
        public const int STAY_TIME_CURVE_FRAME = 15;
        public const float DEFAULT_RECOVER_TIME = 99999f;
        public const int DEFAULT_RECOVER_CURVE_FRAME = 15;
        /// <summary>
        /// Four points; the second has the larger x and larger y, and the third has the larger x
        /// and smaller y.
        /// </summary>
        public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.43554688f, 0.009765625f),
			new Vector2(0.86328125f, 0.3359375f),
			new Vector2(0.86328125f, 0.009765625f),
			new Vector2(0.43554688f, 0.3359375f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Two groups of four points, both repeated inside IDLE_AlertExit.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.00390625f, 0.6699219f),
			new Vector2(0.43164062f, 0.99609375f),
			new Vector2(0.43164062f, 0.6699219f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.43554688f, 0.6699219f),
			new Vector2(0.86328125f, 0.99609375f),
			new Vector2(0.86328125f, 0.6699219f),
			new Vector2(0.43554688f, 0.99609375f)
		};
		/// <summary>
		/// The literal 0.1 is used here, not ALERTNESS, so a change to ALERTNESS does not reach
		/// this table.
		/// </summary>
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0f,
			0.1f
		};
		/// <summary>
		/// A single 0, length one, against two entries in ALERT_WALK_Curve_ANIM.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[1];
		/// <summary>
		/// Four groups of four points. Only the first group is unique; groups two and four equal
		/// ALERT_WALK's second group, and group three equals its first.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.00390625f, 0.22070312f),
			new Vector2(0.43164062f, 0.546875f),
			new Vector2(0.43164062f, 0.22070312f),
			new Vector2(0.00390625f, 0.546875f),
			new Vector2(0.43554688f, 0.6699219f),
			new Vector2(0.86328125f, 0.99609375f),
			new Vector2(0.86328125f, 0.6699219f),
			new Vector2(0.43554688f, 0.99609375f),
			new Vector2(0.00390625f, 0.6699219f),
			new Vector2(0.43164062f, 0.99609375f),
			new Vector2(0.43164062f, 0.6699219f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.43554688f, 0.6699219f),
			new Vector2(0.86328125f, 0.99609375f),
			new Vector2(0.86328125f, 0.6699219f),
			new Vector2(0.43554688f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, one for each group in IDLE_AlertExit and for each entry 0 to 3 in
		/// ALERT_EXIT_CurveFrame.
		/// </summary>
		public static readonly float[] ALERT_EXIT_Curve_ANIM = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};
		public static readonly int[] ALERT_EXIT_CurveFrame = new int[]
		{
			0,
			1,
			2,
			3
		};
		public static readonly Vector2[] ATK_01 = new Vector2[]
		{
			new Vector2(0.43554688f, 0.33984375f),
			new Vector2(0.86328125f, 0.6660156f),
			new Vector2(0.86328125f, 0.33984375f),
			new Vector2(0.43554688f, 0.6660156f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// 60 times STATUS_LIST at the level; an entry of 1.5 gives 90. A level outside that array
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static float GetATK_time_limit(int level)
		{
            return LITE_ATK_01_ANGLE * NPCData.STATUS_LIST[level];
        }
		
		/// <summary>
		/// 20 times SECONDARY_STATUS_LIST at the level; an entry of 0.5 gives 10.
		/// </summary>
		public static float GetSPECIAL_CD_LIMIT(int level)
		{
            return LITE_SPECIAL_CD * NPCData.SECONDARY_STATUS_LIST[level];
        }

		/// <summary>
		/// Returns 0.33333 for every level without any lookup.
		/// </summary>
		public static float GetATTACK_PRE_SPEED(int level)
		{
            return LITE_ATK_SPEED_BASE;
		}
		
		/// <summary>
		/// 6 times DISTANCE_STATUS_LIST at the index, truncated toward zero by the cast: an entry
		/// of 1.3 gives 7.8, which becomes 7.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST)
		{
            return (int)(LITE_ATK_01_TIMES_LIMIT * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
        }

	    // Members the callers read that the table lacked.
        public static float apdn(int p0) => 1f;
        /// <summary>
        /// cnu, like apdn above, ignores its argument and returns 1.
        /// </summary>
        public static float cnu(int p0) => 1f;
        /// <summary>
        /// Each Frames table holds the points (0,0), (1,0), (0,1) and (1,1); each PositionsX and
        /// FOREVER_PATH table holds 1, and each PositionsY and SEQ_PATH table holds 0.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These four getters ignore curLevel. GetNPCHP gives 100, and the effect-level, defense
        /// and level getters give 1.
        /// </summary>
        public static float GetActEffectLevel(int curLevel) => 1f;
        public static float GetNPCDefense(int curLevel) => 1f;
        public static float GetNPCHP(int curLevel) => 100f;
        public static float GetNPCLv(int curLevel) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
