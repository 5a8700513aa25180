/*
 * Holds the fixed tuning numbers and point tables for one NPC kind, with a lighter set of jump
 * constants than NPC_10_Data, as public constants and static readonly arrays with no instance
 * state. Four getters multiply a private base by an entry from NPCData's STATUS_LIST,
 * SECONDARY_STATUS_LIST or DISTANCE_STATUS_LIST at the given index. GetAlertTimeLimit instead
 * derives a clamped factor from a move-speed value and scales a private minimum by it. The members
 * after the existing comment near the end return fixed values whatever id they receive.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_110_Data
	{
        public const float FORWARD_SPEED = 50f;
        public const float BACKWARD_SPEED = 50f;
        public const float BACK_DIST = 120f;
        public const float ATK_SPEED_BASE = 1f;
        public const float ATK_TIME = 866f;
        /// <summary>
        /// These public consts are copied into callers at compile time; this class never reads
        /// them.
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
        /// The private bases used by the getters are forward 50, backward 0.8, attack 0.666666 and
        /// back distance 6.
        /// </summary>
        private const float LITE_FORWARD_SPEED = 50f;
        private const float LITE_BACKWARD_SPEED = 0.8f;
        private const float LITE_ATK_SPEED_BASE = 0.666666f;
        private const float LITE_BACK_DIST = 6f;
        /// <summary>
        /// ALERT_UPDATE_TIME_MIN, 5 here against 3 in NPC_10_Data, sets GetAlertTimeLimit's result
        /// at a factor of 1.
        /// </summary>
        private const float ALERT_UPDATE_TIME_MIN = 5f;
        public const float JUMP_DIST_X = 1.916f;
        public const float JUMP_DIST_Z = 0.834f;
        /// <summary>
        /// JUMP_TIME_MIN, 7, is scaled by GetJUMP_time_limit. The public JUMP_ values below are not
        /// read anywhere in this class.
        /// </summary>
        private const float JUMP_TIME_MIN = 7f;
        public const float JUMP_VELOCITY_Y = 300f;
        public const float JUMP_GRAVITY = 800f;
        public const float ALERTNESS = 0.1f;
        /// <summary>
        /// The four curve-frame constants all hold 10 and are independent of one another.
        /// </summary>
        public const int DEFAULT_CURVE_FRAME = 10;
        public const float CURVE_INTERVAL_FRAME = 0.125f;
        public const int FULL_TURN_CURVE_FRAME = 10;
        public const float STAY_TIME = 1f;
        public const int STAY_TIME_CURVE_FRAME = 10;
        public const float DEFAULT_RECOVER_TIME = 99999f;
        public const int DEFAULT_RECOVER_CURVE_FRAME = 10;
        /// <summary>
        /// Points come in the order used by NPC_100_Data: the second point has the larger x and
        /// larger y, and the third has the larger x and smaller y.
        /// </summary>
        public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.6230469f, 0.05078125f),
			new Vector2(0.90234375f, 0.36328125f),
			new Vector2(0.90234375f, 0.05078125f),
			new Vector2(0.6230469f, 0.36328125f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Two groups of four points in that same order; both groups appear again inside
		/// IDLE_AlertExit.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.29296875f, 0.68359375f),
			new Vector2(0.5722656f, 0.99609375f),
			new Vector2(0.5722656f, 0.68359375f),
			new Vector2(0.29296875f, 0.99609375f),
			new Vector2(0.5761719f, 0.68359375f),
			new Vector2(0.85546875f, 0.99609375f),
			new Vector2(0.85546875f, 0.68359375f),
			new Vector2(0.5761719f, 0.99609375f)
		};
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0f,
			ALERTNESS
		};
		/// <summary>
		/// A single 0, so this table has length one while ALERT_WALK_Curve_ANIM has two.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[1];
		/// <summary>
		/// Four groups of four points. Only the first group is unique; groups two and four equal
		/// ALERT_WALK's second group, and group three equals its first.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.625f, 0.3671875f),
			new Vector2(0.9042969f, 0.6796875f),
			new Vector2(0.9042969f, 0.3671875f),
			new Vector2(0.625f, 0.6796875f),
			new Vector2(0.5761719f, 0.68359375f),
			new Vector2(0.85546875f, 0.99609375f),
			new Vector2(0.85546875f, 0.68359375f),
			new Vector2(0.5761719f, 0.99609375f),
			new Vector2(0.29296875f, 0.68359375f),
			new Vector2(0.5722656f, 0.99609375f),
			new Vector2(0.5722656f, 0.68359375f),
			new Vector2(0.29296875f, 0.99609375f),
			new Vector2(0.5761719f, 0.68359375f),
			new Vector2(0.85546875f, 0.99609375f),
			new Vector2(0.85546875f, 0.68359375f),
			new Vector2(0.5761719f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, one for each point group in IDLE_AlertExit and for each entry 0 to 3
		/// of ALERT_EXIT_CurveFrame.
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
		/// <summary>
		/// One group of four points; the attack curve and frame tables after it each hold one zero.
		/// </summary>
		public static readonly Vector2[] ATK_01 = new Vector2[]
		{
			new Vector2(0.33984375f, 0.26757812f),
			new Vector2(0.6191406f, 0.5800781f),
			new Vector2(0.6191406f, 0.26757812f),
			new Vector2(0.33984375f, 0.5800781f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// 0.8 times SECONDARY_STATUS_LIST at the index; an entry of 1.5 gives 1.2. An index out of
		/// range throws IndexOutOfRangeException.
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
		/// Both branches return 0.666666, so any int gives the same result.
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
		/// 6 times DISTANCE_STATUS_LIST at the index, truncated toward zero: an entry of 1.3 gives
		/// 7.8, which becomes 7.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST)
		{
            return (int)(LITE_BACK_DIST * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
        }
		
		/// <summary>
		/// Same formula as NPC_10_Data but with a base of 5. moveSpeed 1 gives 5, 36 gives 2.5, and
		/// 71 or more hits the floor of 0.5. moveSpeed 0 gives about 5.07, since there is no upper
		/// limit.
		/// </summary>
		public static float GetAlertTimeLimit(int moveSpeed)
		{
			// (moveSpeed - 1) is negated as an int and then divided by 70.0 in double, so 36 gives
			// -0.5 and a factor of 0.5 rather than an integer quotient.
			float num = (float)(- (moveSpeed - 1) / 70.0 + 1.0);
			// The floor keeps the factor at or above 0.1, so the result never drops below 0.5.
			if (num < 0.1f)
			{
				num = 0.1f;
			}
			return ALERT_UPDATE_TIME_MIN * num;
		}

		/// <summary>
		/// 7 times SECONDARY_STATUS_LIST at the index; an entry of 2 gives 14.
		/// </summary>
		public static float GetJUMP_time_limit(int PERCENT_JUMP_TIME)
		{
            return JUMP_TIME_MIN * NPCData.SECONDARY_STATUS_LIST[PERCENT_JUMP_TIME];
		}

	    // Members the callers read that the table lacked.
        public static float apdk(int p0) => 1f;
        /// <summary>
        /// cio, like apdk above, returns 1 whatever its argument.
        /// </summary>
        public static float cio(int p0) => 1f;
        /// <summary>
        /// Each Frames table holds the points (0,0), (1,0), (0,1) and (1,1); each PositionsX and
        /// FOREVER_PATH table is {1f}, and each PositionsY and SEQ_PATH table is {0}.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These six getters ignore n110_Id. Armor, countdown, reward and shooting give 1, attack
        /// factor gives 10, and getHP gives the int 100.
        /// </summary>
        public static float getArmor(int n110_Id) => 1f;
        public static float getAttackFactor(int n110_Id) => 10f;
        public static float getCountDownTime(int n110_Id) => 1f;
        public static int getHP(int n110_Id) => 100;
        public static float getRewardValue(int n110_Id) => 1f;
        public static float getShootingFactor(int n110_Id) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
