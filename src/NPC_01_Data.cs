/*
 * Holds the fixed tuning numbers and point tables for one NPC kind as public constants and static
 * readonly arrays, with no instance state. Four getters build a value by multiplying a private
 * LITE_ base by an entry from one of NPCData's STATUS_LIST, SECONDARY_STATUS_LIST or
 * DISTANCE_STATUS_LIST, chosen by the integer argument. One getter picks between two fixed numbers
 * instead. The members after the existing comment near the end return fixed values whatever
 * argument they get, and their tables hold one trivial group of points each. Nothing here has to
 * be called in any order.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class NPC_01_Data
	{
        /// <summary>
        /// These are C# const values, so the compiler copies them into every caller that reads
        /// them; after changing one, the assemblies that use it must be rebuilt to see the new
        /// value.
        /// </summary>
        public const float FORWARD_SPEED = 66f;
        public const float BACKWARD_SPEED = 66f;
        public const float BACK_DIST = 120f;
        public const float ATK_SPEED_BASE = 1f;
        public const float ATK_TIME = 866f;
        public const float ATTACK_SPEED_TIME_LIMIT = 0.11f;
        public const float ATK_ANGLE = 90f;
        public const float ATK_DIST_HORIZONTAL = 45f;
        public const float ATK_DIST_VERTICAL = 100f;
        public const float STUN_LIMIT_TIME = 0.8f;
        public const float DEATH_TIME = 800f;
        public const int HEALTH_HARVESTING_RESOURCE_ID = 60;
        public const int HEALTH_HARVESTING_COST_ID = 100;
        /// <summary>
        /// The private LITE_ values feed only the getters below, never the public constants with
        /// similar names. For example, GetForwardSpeed starts from 40, not from FORWARD_SPEED's 66,
        /// so editing FORWARD_SPEED leaves that getter unchanged.
        /// </summary>
        private const float LITE_FORWARD_SPEED = 40f;
        private const float LITE_BACKWARD_SPEED = 0.75f;
        private const float LITE_ATK_SPEED_BASE = 0.33333f;
        private const float LITE_BACK_DIST = 4f;
        public const float ALERTNESS = 0.1f;
        /// <summary>
        /// DEFAULT_CURVE_FRAME, FULL_TURN_CURVE_FRAME, STAY_TIME_CURVE_FRAME and
        /// DEFAULT_RECOVER_CURVE_FRAME all hold 10 in this class, but nothing ties them together,
        /// so each one has to be edited separately.
        /// </summary>
        public const int DEFAULT_CURVE_FRAME = 10;
        public const float CURVE_INTERVAL_FRAME = 0.125f;
        public const int FULL_TURN_CURVE_FRAME = 10;
        public const float STAY_TIME = 1f;
        public const int STAY_TIME_CURVE_FRAME = 10;
        public const float DEFAULT_RECOVER_TIME = 99999f;
        public const int DEFAULT_RECOVER_CURVE_FRAME = 10;
        /// <summary>
        /// readonly fixes only the array reference. Its elements can still be overwritten, and any
        /// write would be seen by every reader of this shared static table. This table is one group
        /// of four points.
        /// </summary>
        public static readonly Vector2[] IDLE_AlertEnter = new Vector2[]
		{
			new Vector2(0.34570312f, 0.3359375f),
			new Vector2(0.68359375f, 0.3359375f),
			new Vector2(0.34570312f, 0.6640625f),
			new Vector2(0.68359375f, 0.6640625f)
		};
		/// <summary>
		/// new float[1] and new int[1] each create one element holding zero, so these two tables
		/// are {0f} and {0}.
		/// </summary>
		public static readonly float[] IDLE_AlertEnter_Curve = new float[1];
		public static readonly int[] IDLE_AlertEnter_CurveFrame = new int[1];
		/// <summary>
		/// Eight points, read as two groups of four. IDLE_AlertExit below reuses both groups.
		/// </summary>
		public static readonly Vector2[] ALERT_WALK = new Vector2[]
		{
			new Vector2(0.00390625f, 0.66796875f),
			new Vector2(0.34179688f, 0.66796875f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.34179688f, 0.99609375f),
			new Vector2(0.34570312f, 0.66796875f),
			new Vector2(0.68359375f, 0.66796875f),
			new Vector2(0.34570312f, 0.99609375f),
			new Vector2(0.68359375f, 0.99609375f)
		};
		/// <summary>
		/// The second entry is the ALERTNESS constant (0.1), folded in at compile time, so changing
		/// ALERTNESS also changes this table.
		/// </summary>
		public static readonly float[] ALERT_WALK_Curve_ANIM = new float[]
		{
			0.0f,
			ALERTNESS
		};
		/// <summary>
		/// Holds {0, 1}, two entries, the same length as ALERT_WALK_Curve_ANIM.
		/// </summary>
		public static readonly int[] ALERT_WALK_CurveFrame = new int[] { 0, 1 };
		/// <summary>
		/// Sixteen points, read as four groups of four. Only the first group is unique: groups two
		/// and four repeat ALERT_WALK's second group, and group three repeats ALERT_WALK's first
		/// group.
		/// </summary>
		public static readonly Vector2[] IDLE_AlertExit = new Vector2[]
		{
			new Vector2(0.00390625f, 0.3359375f),
			new Vector2(0.34179688f, 0.3359375f),
			new Vector2(0.00390625f, 0.6640625f),
			new Vector2(0.34179688f, 0.6640625f),
			new Vector2(0.34570312f, 0.66796875f),
			new Vector2(0.68359375f, 0.66796875f),
			new Vector2(0.34570312f, 0.99609375f),
			new Vector2(0.68359375f, 0.99609375f),
			new Vector2(0.00390625f, 0.66796875f),
			new Vector2(0.34179688f, 0.66796875f),
			new Vector2(0.00390625f, 0.99609375f),
			new Vector2(0.34179688f, 0.99609375f),
			new Vector2(0.34570312f, 0.66796875f),
			new Vector2(0.68359375f, 0.66796875f),
			new Vector2(0.34570312f, 0.99609375f),
			new Vector2(0.68359375f, 0.99609375f)
		};
		/// <summary>
		/// Four rising values, matching in count both the four point groups of IDLE_AlertExit and
		/// the four entries 0 to 3 of ALERT_EXIT_CurveFrame.
		/// </summary>
		public static readonly float[] ALERT_EXIT_Curve_ANIM = new float[]
		{
			0.0f,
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
		/// A single group of four points. ATK_01_Curve and ATK_01_CurveFrame each hold one zero.
		/// </summary>
		public static readonly Vector2[] ATK_01 = new Vector2[]
		{
			new Vector2(0.00390625f, 0.00390625f),
			new Vector2(0.34179688f, 0.00390625f),
			new Vector2(0.00390625f, 0.33203125f),
			new Vector2(0.34179688f, 0.33203125f)
		};
		public static readonly float[] ATK_01_Curve = new float[1];
		public static readonly int[] ATK_01_CurveFrame = new int[1];
		/// <summary>
		/// Returns 0.75 times SECONDARY_STATUS_LIST at the given index; for example, an entry of 2
		/// gives 1.5. An index outside that array throws IndexOutOfRangeException.
		/// </summary>
		public static float GetBackwardSpeed(int PERCENT_BACKWARD_SPEED)
		{
			return LITE_BACKWARD_SPEED * NPCData.SECONDARY_STATUS_LIST[PERCENT_BACKWARD_SPEED];
		}
		
		/// <summary>
		/// Returns 40 times STATUS_LIST at the given index; an entry of 1.5 gives 60. The index
		/// must lie within that array.
		/// </summary>
		public static float GetForwardSpeed(int PERCENT_FORWARD_SPEED)
		{
			return LITE_FORWARD_SPEED * NPCData.STATUS_LIST[PERCENT_FORWARD_SPEED];
		}
		
		/// <summary>
		/// Looks up nothing, so any int is accepted. Arguments of 2 or less, zero and negatives
		/// included, give 0.66666; anything from 3 up gives LITE_ATK_SPEED_BASE, 0.33333.
		/// </summary>
		public static float GetATK_time_limit(int PERCENT_ATK_SPEED)
		{
            if (PERCENT_ATK_SPEED <= 2)
            {
                return 0.66666f;
            }
            return LITE_ATK_SPEED_BASE;
		}

		/// <summary>
		/// Multiplies 4 by DISTANCE_STATUS_LIST at the index, and the int cast truncates toward
		/// zero. An entry of 1.3 gives 5.2, which becomes 5; an entry of 0.2 gives 0.8, which
		/// becomes 0.
		/// </summary>
		public static int GetBack_DIST(int PERCENT_BACK_DIST) 
		{
            return (int)(LITE_BACK_DIST * NPCData.DISTANCE_STATUS_LIST[PERCENT_BACK_DIST]);
        }

	    // Members the callers read that the table lacked.
        public static float apdh(int p0) => 1f;
        /// <summary>
        /// ccx, like apdh just above, ignores its argument and returns 1.
        /// </summary>
        public static float ccx(int p0) => 1f;
        /// <summary>
        /// Each Frames table below holds the four points (0,0), (1,0), (0,1) and (1,1). Each
        /// PositionsX or FOREVER_PATH table holds the single float 1, and each PositionsY or
        /// SEQ_PATH table holds the single int 0.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// GetDamage, GetHp, GetSpd1 and GetSpd2 ignore diff and return 10, 100, 100 and 100.
        /// </summary>
        public static float GetDamage(int diff) => 10f;
        public static float GetHp(int diff) => 100f;
        public static float GetSpd1(int diff) => 100f;
        public static float GetSpd2(int diff) => 100f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
