/*
 * Holds the fixed tuning numbers and point tables for one NPC kind with summon-related values, as
 * public constants and static readonly arrays with no instance state. Three getters return fixed
 * literals whatever the level, and one picks between two numbers by level. Two getters scale a
 * private base by NPCData's STATUS_LIST or DISTANCE_STATUS_LIST at the given index. The members
 * after the existing comment near the end return fixed values and hold trivial point tables.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_130_Data
	{
        public const float FORWARD_SPEED = 66f;
        public const float BACKWARD_SPEED = 66f;
        public const float BACK_DIST = 120f;
        public const float ATK_SPEED_BASE = 1f;
        public const float ATK_TIME = 866f;
        /// <summary>
        /// Nothing in this class reads these public consts; callers get them copied in at compile
        /// time.
        /// </summary>
        public const float BACK_DIST_ON_ATTACK = 5f;
        public const float ATTACK_PRE_SPEED = 1.6f;
        public const float SUMMON_COOLDOWN = 100f;
        public const float SUMMON_ATTACK_MIN_TIME = 10f;
        public const float SUMMON_ATTACK_DIST = 300f;
        public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
        public const int HEALTH_HARVESTING_COST_ID = 100;
        /// <summary>
        /// Only two of the private bases feed getters: LITE_SUMMON_COOLDOWN (160) feeds
        /// GetSUMMON_ATTACK_DIST, and LITE_SUMMON_ATTACK_MIN_TIME (12) feeds GetBack_DIST.
        /// LITE_ATK_SPEED_BASE is returned by GetATTACK_PRE_SPEED.
        /// </summary>
        private const float LITE_SUMMON_COOLDOWN = 160f;
        private const float LITE_ATK_SPEED_BASE = 0.33333f;
        private const float LITE_SUMMON_ATTACK_MIN_TIME = 12f;
        public const float ALERTNESS = 0.1f;
        /// <summary>
        /// The four curve-frame constants all hold 8 and are set independently.
        /// </summary>
        public const int DEFAULT_CURVE_FRAME = 8;
        public const float CURVE_INTERVAL_FRAME = 0.125f;
        public const int FULL_TURN_CURVE_FRAME = 8;
        public const float STAY_TIME = 1f;
        public const int STAY_TIME_CURVE_FRAME = 8;
        public const float DEFAULT_RECOVER_TIME = 99999f;
        public const int DEFAULT_RECOVER_CURVE_FRAME = 8;
        /// <summary>
        /// Four points; the second has the larger x and larger y.
        /// </summary>
        public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.35546875f, 0.00390625f),
			new Vector2(0.703125f, 0.33203125f),
			new Vector2(0.703125f, 0.00390625f),
			new Vector2(0.35546875f, 0.33203125f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Two groups of four points, both reused in IDLE_AlertExit.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.00390625f, 0.66796875f),
			new Vector2(0.3515625f, 0.99609375f),
			new Vector2(0.3515625f, 0.66796875f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.35546875f, 0.66796875f),
			new Vector2(0.703125f, 0.99609375f),
			new Vector2(0.703125f, 0.66796875f),
			new Vector2(0.35546875f, 0.99609375f)
		};
		/// <summary>
		/// Holds the literal 0.1 rather than ALERTNESS, so the two can drift apart if only one is
		/// edited.
		/// </summary>
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0f,
			0.1f
		};
		/// <summary>
		/// A single 0, length one, while ALERT_WALK_Curve_ANIM has two entries.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[1];
		/// <summary>
		/// Four groups of four points. Only the first group is unique; groups two and four match
		/// ALERT_WALK's second group, and group three matches its first.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.00390625f, 0.328125f),
			new Vector2(0.3515625f, 0.65625f),
			new Vector2(0.3515625f, 0.328125f),
			new Vector2(0.00390625f, 0.65625f),
			new Vector2(0.35546875f, 0.66796875f),
			new Vector2(0.703125f, 0.99609375f),
			new Vector2(0.703125f, 0.66796875f),
			new Vector2(0.35546875f, 0.99609375f),
			new Vector2(0.00390625f, 0.66796875f),
			new Vector2(0.3515625f, 0.99609375f),
			new Vector2(0.3515625f, 0.66796875f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.35546875f, 0.66796875f),
			new Vector2(0.703125f, 0.99609375f),
			new Vector2(0.703125f, 0.66796875f),
			new Vector2(0.35546875f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, one for each point group of IDLE_AlertExit and for each entry of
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
			new Vector2(0.35546875f, 0.3359375f),
			new Vector2(0.703125f, 0.6640625f),
			new Vector2(0.703125f, 0.3359375f),
			new Vector2(0.35546875f, 0.6640625f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// These three getters return 100, 10 and 300 for any level. Neither the SUMMON_COOLDOWN
		/// constant (100) nor LITE_SUMMON_COOLDOWN feeds GetSUMMON_COOLDOWN.
		/// </summary>
		public static float GetATK_time_limit(int level)
		{
            return 100f;
        }
		
		public static float GetATK_speed_base_limit(int level)
		{
            return 10f;
		}
		
		public static float GetSUMMON_COOLDOWN(int level)
		{
            return 300f;
		}
		
		/// <summary>
		/// 160 (LITE_SUMMON_COOLDOWN) times STATUS_LIST at the level; an entry of 1.5 gives 240. A
		/// level outside the array throws IndexOutOfRangeException.
		/// </summary>
		public static float GetSUMMON_ATTACK_DIST(int level)
		{
            return LITE_SUMMON_COOLDOWN * NPCData.STATUS_LIST[level];
        }
		
		/// <summary>
		/// No lookup happens. A level of 2 or less, zero and negatives included, gives 0.66666; 3
		/// and above gives 0.33333.
		/// </summary>
		public static float GetATTACK_PRE_SPEED(int level)
		{
            if (level <= 2)
            {
                return 0.66666f;
            }
            return LITE_ATK_SPEED_BASE;
		}
		
		/// <summary>
		/// 12 times DISTANCE_STATUS_LIST at the index, truncated toward zero: an entry of 1.3 gives
		/// 15.6, which becomes 15.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST)
		{
            return (int)(LITE_SUMMON_ATTACK_MIN_TIME * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
        }

	    // Members the callers read that the table lacked.
        public static float apdm(int p0) => 1f;
        /// <summary>
        /// clv, like apdm above, returns 1 and ignores its argument.
        /// </summary>
        public static float clv(int p0) => 1f;
        /// <summary>
        /// Each Frames table holds the points (0,0), (1,0), (0,1) and (1,1), each PositionsX and
        /// FOREVER_PATH table is {1f}, and each PositionsY and SEQ_PATH table is {0}.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These six getters ignore levelID. The three ATTACK getters give 10, move speed gives
        /// 100, and hit-animation duration and proficiency give 1.
        /// </summary>
        public static float getATTACK_X(int levelID) => 10f;
        public static float getATTACK_Y(int levelID) => 10f;
        public static float getATTACK_Z(int levelID) => 10f;
        public static float getDURATION_TAKE_HIT_ANIM(int levelID) => 1f;
        public static float getMOVETO_SPEED(int levelID) => 100f;
        public static float getPROFICIENCY(int levelID) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
