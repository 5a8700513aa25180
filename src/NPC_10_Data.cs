/*
 * Holds the fixed tuning numbers and point tables for one NPC kind, including jump physics
 * constants, as public constants and static readonly arrays with no instance state. Four getters
 * scale a private base by an entry from NPCData's STATUS_LIST, SECONDARY_STATUS_LIST or
 * DISTANCE_STATUS_LIST, chosen by the integer argument. GetAlertTimeLimit works differently: it
 * computes a factor from a move-speed value alone, clamps it from below, and scales a private
 * minimum time by it. The members after the existing comment near the end return fixed values and
 * hold trivial point tables.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_10_Data
	{
        public const float FORWARD_SPEED = 50f;
        public const float BACKWARD_SPEED = 50f;
        public const float BACK_DIST = 120f;
        public const float ATK_SPEED_BASE = 1f;
        public const float ATK_TIME = 866f;
        /// <summary>
        /// These consts are compiled into their callers; nothing in this class reads them.
        /// </summary>
        public const float ATTACK_SPEED_TIME_LIMIT = 0.11f;
        public const float ATK_ANGLE = 90f;
        public const float ATK_DIST_HORIZONTAL = 65f;
        public const float ATK_DIST_VERTICAL = 100f;
        public const float STUN_LIMIT_TIME = 0.8f;
        public const float DEATH_TIME = 800f;
        public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
        public const int HEALTH_HARVESTING_COST_ID = 100;
        /// <summary>
        /// The private bases feed only the getters: forward 50, backward 0.8, attack 0.666666 and
        /// back distance 5.
        /// </summary>
        private const float LITE_FORWARD_SPEED = 50f;
        private const float LITE_BACKWARD_SPEED = 0.8f;
        private const float LITE_ATK_SPEED_BASE = 0.666666f;
        private const float LITE_BACK_DIST = 5f;
        /// <summary>
        /// ALERT_UPDATE_TIME_MIN is read only by GetAlertTimeLimit, where it is the result at a
        /// factor of 1.
        /// </summary>
        private const float ALERT_UPDATE_TIME_MIN = 3f;
        /// <summary>
        /// Nothing in this class reads the public JUMP_ values. Note that JUMP_GRAVITY is 0 here,
        /// unlike NPC_110_Data, which uses 800 and has no mass or drag constants.
        /// </summary>
        public const float JUMP_DIST_X = 1.916f;
        public const float JUMP_DIST_Z = 0.834f;
        /// <summary>
        /// JUMP_TIME_MIN, 13.5, is the base that GetJUMP_time_limit scales.
        /// </summary>
        private const float JUMP_TIME_MIN = 13.5f;
        public const float JUMP_VELOCITY_Y = 2000f;
        public const float JUMP_GRAVITY = 0f;
        public const float JUMP_MASS = 0.5f;
        public const float JUMP_MAX_VELOCITY_XZ = 2400f;
        public const float JUMP_DRAG = 0.8f;
        public const float JUMP_ANGULAR_DRAG = 550f;
        public const float ALERTNESS = 0.1f;
        /// <summary>
        /// All four curve-frame constants hold 10, and each must be edited on its own.
        /// </summary>
        public const int DEFAULT_CURVE_FRAME = 10;
        public const float CURVE_INTERVAL_FRAME = 0.125f;
        public const int FULL_TURN_CURVE_FRAME = 10;
        public const float STAY_TIME = 1f;
        public const int STAY_TIME_CURVE_FRAME = 10;
        public const float DEFAULT_RECOVER_TIME = 99999f;
        public const int DEFAULT_RECOVER_CURVE_FRAME = 10;
        /// <summary>
        /// One group of four points. readonly stops the array from being replaced, but not its
        /// elements from being written, and every reader shares the same array.
        /// </summary>
        public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.66015625f, 0.125f),
			new Vector2(0.984375f, 0.125f),
			new Vector2(0.66015625f, 0.44726562f),
			new Vector2(0.984375f, 0.44726562f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Two groups of four points; IDLE_AlertExit below reuses both.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.00390625f, 0.140625f),
			new Vector2(0.328125f, 0.140625f),
			new Vector2(0.00390625f, 0.46289062f),
			new Vector2(0.328125f, 0.46289062f),
			new Vector2(0.15625f, 0.6738281f),
			new Vector2(0.48046875f, 0.6738281f),
			new Vector2(0.15625f, 0.99609375f),
			new Vector2(0.48046875f, 0.99609375f)
		};
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0f,
			ALERTNESS
		};
		/// <summary>
		/// A single 0, length one, against the two entries of ALERT_WALK_Curve_ANIM.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[1];
		/// <summary>
		/// Four groups of four points. Only the first group is unique; groups two and four repeat
		/// ALERT_WALK's second group, and group three repeats its first.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.484375f, 0.6738281f),
			new Vector2(0.80859375f, 0.6738281f),
			new Vector2(0.484375f, 0.99609375f),
			new Vector2(0.80859375f, 0.99609375f),
			new Vector2(0.15625f, 0.6738281f),
			new Vector2(0.48046875f, 0.6738281f),
			new Vector2(0.15625f, 0.99609375f),
			new Vector2(0.48046875f, 0.99609375f),
			new Vector2(0.00390625f, 0.140625f),
			new Vector2(0.328125f, 0.140625f),
			new Vector2(0.00390625f, 0.46289062f),
			new Vector2(0.328125f, 0.46289062f),
			new Vector2(0.15625f, 0.6738281f),
			new Vector2(0.48046875f, 0.6738281f),
			new Vector2(0.15625f, 0.99609375f),
			new Vector2(0.48046875f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, one for each point group of IDLE_AlertExit and each entry of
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
			new Vector2(0.33203125f, 0.24414062f),
			new Vector2(0.65625f, 0.24414062f),
			new Vector2(0.33203125f, 0.56640625f),
			new Vector2(0.65625f, 0.56640625f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// 0.8 times SECONDARY_STATUS_LIST at the index; an entry of 2 gives 1.6. An index out of
		/// range throws.
		/// </summary>
		public static float GetBackwardSpeed(int PERCENT_BACKWARD_SPEED)
		{
			return LITE_BACKWARD_SPEED * NPCData.SECONDARY_STATUS_LIST[PERCENT_BACKWARD_SPEED];
		}
		
		/// <summary>
		/// 50 times STATUS_LIST at the index.
		/// </summary>
		public static float GetForwardSpeed(int PERCENT_FORWARD_SPEED)
		{
			return LITE_FORWARD_SPEED * NPCData.STATUS_LIST[PERCENT_FORWARD_SPEED];
		}
		
		/// <summary>
		/// Both branches return 0.666666, so the argument does not change the result.
		/// </summary>
		public static float GetATK_time_limit(int PERCENT_ATK_SPEED)
		{
            if (PERCENT_ATK_SPEED <= 2)
            {
                return 0.666666f;
            }
            return LITE_ATK_SPEED_BASE;
		}
		
		/// <summary>
		/// 5 times DISTANCE_STATUS_LIST at the index, cut toward zero: an entry of 1.3 gives 6.5,
		/// which becomes 6.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST)
		{
            return (int)(LITE_BACK_DIST * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
		}
		
		/// <summary>
		/// The result is 3 times a factor that falls linearly as moveSpeed rises, with a floor on
		/// the factor. moveSpeed 1 gives 3, 36 gives 1.5, and 71 or more gives the floor of 0.3.
		/// Values below 1 push the factor above 1 with no upper limit, so 0 gives about 3.04.
		/// </summary>
		public static float GetAlertTimeLimit(int moveSpeed)
		{
			// The minus applies to the int (moveSpeed - 1), and dividing by 70.0 is done in
			// double, so nothing is truncated. For moveSpeed 36: -35 / 70.0 = -0.5, then 1 - 0.5 =
			// 0.5.
			float num = (float)(- (moveSpeed - 1) / 70.0 + 1.0);
			// This clamp stops the factor from reaching zero or going negative for large speeds.
			// For moveSpeed 71 the raw factor is 0, which is raised to 0.1.
			if (num < 0.1f)
			{
				num = 0.1f;
			}
            return ALERT_UPDATE_TIME_MIN * num;
        }

        /// <summary>
        /// 13.5 times SECONDARY_STATUS_LIST at the index, despite the parameter's name; an entry of
        /// 2 gives 27.
        /// </summary>
        public static float GetJUMP_time_limit(int PERCENT_BACK_DIST)
        {
            return JUMP_TIME_MIN * NPCData.SECONDARY_STATUS_LIST[PERCENT_BACK_DIST];
        }

	    // Members the callers read that the table lacked.
        public static float apdj(int p0) => 1f;
        /// <summary>
        /// cgs, cgt, cgu, cgv and cgw, like apdj above, ignore their argument and return 1.
        /// </summary>
        public static float cgs(int p0) => 1f;
        public static float cgt(int id) => 1f;
        public static float cgu(int id) => 1f;
        public static float cgv(int id) => 1f;
        public static float cgw(int id) => 1f;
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
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
