/*
 * Holds the fixed tuning numbers and point tables for one NPC kind that uses effect radii and
 * charge values rather than back-distance values. Everything is stored as public constants and
 * static readonly arrays, with no instance state. Most getters ignore their level argument and
 * return a constant. Two of them scale a private base by an entry of NPCData's STATUS_LIST or
 * DISTANCE_STATUS_LIST at that level, so only those two need the level to be a valid index. The
 * members after the existing comment near the end return fixed values and hold trivial point
 * tables.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_120_Data
	{
        /// <summary>
        /// The three radius constants are not read in this class; being consts, they are copied
        /// into their callers when compiled.
        /// </summary>
        public const float SPAWN_EFFECT_RADIUS = 125f;
		public const float COUNTDOWN_EFFECT_RADIUS = 160f;
		public const float CHARGE_EFFECT_RADIUS = 120f;
		public const float ATK_SPEED_BASE = 1f;
		public const float ATK_TIME = 866f;
		/// <summary>
		/// FORWARD_SPEED and BACKWARD_SPEED are not used by any getter here. The charge getters
		/// below return ALERT_DIST, CHARGE_FORWARD_SPEED, COLLISION_RADIUS and CHARGE_DIST_FLOAT
		/// directly.
		/// </summary>
		public const float FORWARD_SPEED = 5f;
		public const float BACKWARD_SPEED = 1.66667f;
		public const float ALERT_DIST = 1f;
		public const float CHARGE_FORWARD_SPEED = 0.75f;
		public const float COLLISION_RADIUS = 10f;
		public const float CHARGE_DIST_FLOAT = 300f;
		public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
		public const int HEALTH_HARVESTING_COST_ID = 100;
		/// <summary>
		/// The private bases feed the getters: attack time 100, attack speed 0.666667, and 12 for
		/// the charging range.
		/// </summary>
		private const float LITE_ATK_TIME = 100f;
		private const float LITE_ATK_SPEED_BASE = 0.666667f;
		private const float LITE_CHARGE_ATK_TIME = 12f;
		public const float ALERTNESS = 0.1f;
		/// <summary>
		/// The four curve-frame constants all hold 11 and must each be changed by hand.
		/// </summary>
		public const int DEFAULT_CURVE_FRAME = 11;
		public const float CURVE_INTERVAL_FRAME = 0.125f;
		public const int FULL_TURN_CURVE_FRAME = 11;
		public const float STAY_TIME = 1f;
		public const int STAY_TIME_CURVE_FRAME = 11;
		public const float DEFAULT_RECOVER_TIME = 99999f;
		public const int DEFAULT_RECOVER_CURVE_FRAME = 11;
		/// <summary>
		/// Four points; the second has the larger x and larger y, and the third has the larger x
		/// and smaller y.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Both groups of four points are identical to each other and to IDLE_AlertEnter, so every
		/// frame of this table shows the same points.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f),
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f)
		};
		/// <summary>
		/// The second entry is the literal 0.1, not the ALERTNESS constant, so editing ALERTNESS
		/// leaves this table unchanged.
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
		/// Four groups of four points. Only the first group is unique; groups two, three and four
		/// all repeat IDLE_AlertEnter's points.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.00390625f, 0.24609375f),
			new Vector2(0.35742188f, 0.6191406f),
			new Vector2(0.35742188f, 0.24609375f),
			new Vector2(0.00390625f, 0.6191406f),
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f),
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f),
			new Vector2(0.453125f, 0.6230469f),
			new Vector2(0.8066406f, 0.99609375f),
			new Vector2(0.8066406f, 0.6230469f),
			new Vector2(0.453125f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, matching the four groups of IDLE_AlertExit and the four entries of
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
			new Vector2(0.00390625f, 0.6230469f),
			new Vector2(0.35742188f, 0.99609375f),
			new Vector2(0.35742188f, 0.6230469f),
			new Vector2(0.00390625f, 0.99609375f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// Returns ALERT_DIST, 1, for every level. The level is not looked up, so any int is
		/// accepted.
		/// </summary>
		public static float GetAlertTimeLimit(int level)
		{
			return ALERT_DIST;
		}
		
		/// <summary>
		/// These three getters return 0.75, 10 and 300 and ignore the level.
		/// </summary>
		public static float GetChargingSpeed(int level)
		{
			return CHARGE_FORWARD_SPEED;
		}
		
		public static float GetChargingRadius(int level)
		{
			return COLLISION_RADIUS;
		}
		
		public static float GetChargingDistance(int level)
		{
            return CHARGE_DIST_FLOAT;
		}
		
		/// <summary>
		/// 100 times STATUS_LIST at the level; an entry of 1.2 gives 120. A level outside that
		/// array throws IndexOutOfRangeException.
		/// </summary>
		public static float GetATK_time_limit(int level)
		{
			return LITE_ATK_TIME * NPCData.STATUS_LIST[level];
        }

		/// <summary>
		/// Returns 0.666667 for every level.
		/// </summary>
		public static float GetATK_speed_base_limit(int level)
		{
            return LITE_ATK_SPEED_BASE;
		}
		
		/// <summary>
		/// 12 times DISTANCE_STATUS_LIST at the level, truncated toward zero: an entry of 1.5 gives
		/// 18, and 1.1 gives 13.2, which becomes 13.
		/// </summary>
		public static int GetChargingRange(int level)
		{
            return (int)(LITE_CHARGE_ATK_TIME * NPCData.DISTANCE_STATUS_LIST[level]);
        }

	    // Members the callers read that the table lacked.
        public static float apdl(int p0) => 1f;
        /// <summary>
        /// ckh, like apdl above, ignores its argument and returns 1.
        /// </summary>
        public static float ckh(int p0) => 1f;
        /// <summary>
        /// Each Frames table holds the points (0,0), (1,0), (0,1) and (1,1), each PositionsX and
        /// FOREVER_PATH table holds 1, and each PositionsY and SEQ_PATH table holds 0.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These seven getters ignore levelId. The reaction ratio and both attack getters give 10,
        /// the two max-HP getters give 100, and the defense and strengthen getters give 1.
        /// </summary>
        public static float GetAtkElemReactionDmgRatio(int levelId) => 10f;
        public static float GetAtkPhy(int levelId) => 10f;
        public static float GetMaxHp(int levelId) => 100f;
        public static float GetMulAtk(int levelId) => 10f;
        public static float GetMulDef(int levelId) => 1f;
        public static float GetMulMaxHp(int levelId) => 100f;
        public static float GetStrengthenState(int levelId) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
