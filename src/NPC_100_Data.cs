/*
 * Holds the fixed tuning numbers and point tables for one NPC kind, including jump-attack
 * constants and a compile-time SHOW_RADIUS switch, all as public constants and static readonly
 * arrays with no instance state. Three getters scale a private LITE_ base by an entry from
 * NPCData's STATUS_LIST, SECONDARY_STATUS_LIST or DISTANCE_STATUS_LIST, chosen by the integer
 * argument. The attack-time getter returns the same number on both of its branches. The members
 * after the existing comment near the end return fixed values and hold trivial point tables.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_100_Data
	{
        public const float FORWARD_SPEED = 43f;
		public const float BACKWARD_SPEED = 33f;
		public const float BACK_DIST = 120f;
		public const float ATK_SPEED_BASE = 1f;
		public const float ATK_TIME = 866f;
		/// <summary>
		/// Nothing in this class reads KNEEL_TIME, WAIT_TIME or the attack angle and distance
		/// values. Because they are consts, the compiler copies them into the callers that use
		/// them.
		/// </summary>
		public const float KNEEL_TIME = 0.2f;
		public const float WAIT_TIME = 2f;
		public const float ATK_ANGLE = 95f;
		public const float ATK_DIST_HORIZONTAL = 85f;
		public const float ATK_DIST_VERTICAL = 105f;
		public const float STUN_LIMIT_TIME = 0.8f;
		public const float DEATH_TIME = 1500f;
		public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
		public const int HEALTH_HARVESTING_COST_ID = 100;
		/// <summary>
		/// No getter here reads the JUMP_ATTACK_ constants; they reach callers unchanged and are
		/// not scaled by any status list.
		/// </summary>
		public const float JUMP_ATTACK_ANGLE = 45f;
		public const float JUMP_ATTACK_RADIUS = 120f;
		public const float JUMP_ATTACK_DIST = 430f;
		public const float JUMP_ATTACK_CD = 5f;
		public const float JUMP_ATTACK_FLOAT_TIME = 0.5f;
		public const float JUMP_ATTACK_TIME = 3f;
		public const float JUMP_ATTACK_START_Z = 1500f;
		/// <summary>
		/// Because SHOW_RADIUS is a const bool, any test of it in a caller compiles to a fixed
		/// branch. Switching it to false needs those callers rebuilt.
		/// </summary>
		public const bool SHOW_RADIUS = true;
		/// <summary>
		/// These private bases feed only the getters below: forward 60, backward 15, attack 0.33333
		/// and back distance 6. They differ from the public FORWARD_SPEED of 43 and BACKWARD_SPEED
		/// of 33.
		/// </summary>
		private const float LITE_FORWARD_SPEED = 60f;
		private const float LITE_BACKWARD_SPEED = 15f;
		private const float LITE_ATK_SPEED_BASE = 0.33333f;
		private const float LITE_BACK_DIST = 6f;
		public const float ALERTNESS = 0.1f;
		/// <summary>
		/// All four curve-frame constants hold 8 here, compared with 10 in NPC_01_Data. Each is
		/// separate, so they must be edited one by one.
		/// </summary>
		public const int DEFAULT_CURVE_FRAME = 8;
		public const float CURVE_INTERVAL_FRAME = 0.125f;
		public const int FULL_TURN_CURVE_FRAME = 8;
		public const float STAY_TIME = 1f;
		public const int STAY_TIME_CURVE_FRAME = 8;
		public const float DEFAULT_RECOVER_TIME = 99999f;
		public const int DEFAULT_RECOVER_CURVE_FRAME = 8;
		/// <summary>
		/// The four points come in a different order from NPC_01_Data: here the second point has
		/// both the larger x and the larger y, and the third has the larger x with the smaller y.
		/// Tables copied between classes must keep each class's own order.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.65625f, 0.6640625f),
			new Vector2(0.98046875f, 1f),
			new Vector2(0.98046875f, 0.6640625f),
			new Vector2(0.65625f, 1f)
		};
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Two groups of four points. IDLE_AlertExit below repeats both groups.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0f, 0.6640625f),
			new Vector2(0.32421875f, 1f),
			new Vector2(0.32421875f, 0.6640625f),
			new Vector2(0f, 1f),
			new Vector2(0f, 0.32421875f),
			new Vector2(0.32421875f, 0.66015625f),
			new Vector2(0.32421875f, 0.32421875f),
			new Vector2(0f, 0.66015625f)
		};
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0f,
			ALERTNESS
		};
		/// <summary>
		/// new int[1] gives a single 0, so this table has length one, while ALERT_WALK_Curve_ANIM
		/// above has two entries.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[1];
		/// <summary>
		/// Four groups of four points. Only the first group is unique; groups two and four equal
		/// ALERT_WALK's second group, and group three equals its first group.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.328125f, 0.6640625f),
			new Vector2(0.65234375f, 1f),
			new Vector2(0.65234375f, 0.6640625f),
			new Vector2(0.328125f, 1f),
			new Vector2(0f, 0.32421875f),
			new Vector2(0.32421875f, 0.66015625f),
			new Vector2(0.32421875f, 0.32421875f),
			new Vector2(0f, 0.66015625f),
			new Vector2(0f, 0.6640625f),
			new Vector2(0.32421875f, 1f),
			new Vector2(0.32421875f, 0.6640625f),
			new Vector2(0f, 1f),
			new Vector2(0f, 0.32421875f),
			new Vector2(0.32421875f, 0.66015625f),
			new Vector2(0.32421875f, 0.32421875f),
			new Vector2(0f, 0.66015625f)
		};
		/// <summary>
		/// Four rising values, one for each of the four groups in IDLE_AlertExit and each of the
		/// entries 0 to 3 in ALERT_EXIT_CurveFrame.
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
		/// A single group of four points in this class's corner order. The curve and frame tables
		/// that follow each hold one zero.
		/// </summary>
		public static readonly Vector2[] ATK_01 = new Vector2[]
		{
			new Vector2(0.328125f, 0.32421875f),
			new Vector2(0.65234375f, 0.66015625f),
			new Vector2(0.65234375f, 0.32421875f),
			new Vector2(0.328125f, 0.66015625f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// Returns 15 times SECONDARY_STATUS_LIST at the index; an entry of 2 gives 30. An index
		/// out of range throws IndexOutOfRangeException.
		/// </summary>
		public static float GetBackwardSpeed(int PERCENT_BACKWARD_SPEED)
		{
			return LITE_BACKWARD_SPEED * NPCData.SECONDARY_STATUS_LIST[PERCENT_BACKWARD_SPEED];
		}
		
		/// <summary>
		/// Returns 60 times STATUS_LIST at the index; an entry of 0.5 gives 30.
		/// </summary>
		public static float GetForwardSpeed(int PERCENT_FORWARD_SPEED)
		{
			return LITE_FORWARD_SPEED * NPCData.STATUS_LIST[PERCENT_FORWARD_SPEED];
		}
		
		/// <summary>
		/// Both branches give 0.33333, so the result never depends on the argument. No lookup
		/// happens, so any int is accepted.
		/// </summary>
		public static float GetATK_time_limit(int PERCENT_ATK_SPEED)
		{
            if (PERCENT_ATK_SPEED <= 2)
            {
                return 0.33333f;
            }
            return LITE_ATK_SPEED_BASE;
		}
		
		/// <summary>
		/// 6 times DISTANCE_STATUS_LIST at the index, truncated toward zero by the int cast: an
		/// entry of 1.5 gives exactly 9, and an entry of 1.1 gives 6.6, which becomes 6.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST)
		{
            return (int)(LITE_BACK_DIST * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
		}

	    // Members the callers read that the table lacked.
        public static float apdi(int p0) => 1f;
        /// <summary>
        /// ceu, cev and cew, like apdi above, ignore their argument and return 1.
        /// </summary>
        public static float ceu(int p0) => 1f;
        public static float cev(int id) => 1f;
        public static float cew(int id) => 1f;
        /// <summary>
        /// The Frames tables hold the points (0,0), (1,0), (0,1) and (1,1). Each PositionsX and
        /// FOREVER_PATH table is {1f}, and each PositionsY and SEQ_PATH table is {0}.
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
