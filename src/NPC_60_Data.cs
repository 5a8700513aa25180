/*
 * Holds one NPC kind's tuning numbers and sprite-sheet tables as constants and static readonly
 * arrays, plus two methods that scale per-id factors read from NPCData. Each UV table lists
 * rectangle corners in groups of four, and each time array pairs by index with the frame array of
 * the same suffix. The class keeps no state of its own, but readonly only stops the arrays from
 * being reassigned, so writes to their elements would be seen by every reader.
 */
using UnityEngine;
namespace QuavaVan
{
	public static class NPC_60_Data
	{
		public const float DEFAULT_PERCEPTION_DISTANCE_Z = 200f;

		public const float DEFAULT_PERCEPTION_DISTANCE_X = 450f;

		public const float DEFAULT_PERCEPTION_ANGLE = 120f;

		public const float DEFAULT_PERCEPTION_HEIGHT = 1f;

		public const float DEFAULT_PERCEPTION_FAN_RADIUS = 866f;

		public const int DEFAULT_PERCEPTION_CONE_CELL_ANGLE = 60;

		public const int DEFAULT_PERCEPTION_CIRCLE_CELL_ANGLE = 100;

		public const float PURSUEING_DISTANCE_TARGET_FAR = 100f;

		public const float PURSUEING_DISTANCE_RANGE = 500f;

		public const float PURSUEING_DISTANCE_TARGET_GIVEUP = 20f;

		public const float PURSUEING_DISTANCE_TARGET_CHASING_TIME = 3f;

		public const float PURSUEING_DISTANCE_TARGET_CHASING_MAX_DISTANCE = 1800f;

		public const float LOST_TARGET_WAITING_TIME = 4f;

		public const float RANDOMMOVE_CHECK_TIMER = 6f;

		public const float RANDOMMOVE_CHECK_PERCENTAGE = 0.2f;

		private const float REENGAGE_COOLDOWN_DISTANCE = 150f;

		private const float REENGAGE_COOLDOWN_TIMER = 1f;

		public const float PROFICIENCY_DEC_TIMER = 0.1f;

		public const int DEFAULT_ANIM_MAX_WIDTH = 13;

		public const float DEFAULT_ANIM_INTERVAL = 0.125f;

		public const int DEFAULT_ANIM_FRAME = 13;

		public const float ATTACK_TIME = 1f;

		public const int ATTACK_FRAME = 13;

		public const float DIE_TIME = 99999f;

		public const int DIE_FRAME = 13;

		/// <summary>
		/// One rectangle's corners in the order (left, bottom), (right, bottom), (left, top),
		/// (right, top), as the repeated x and y values show; every UV table here uses this order.
		/// </summary>
		public static readonly UnityEngine.Vector2[] IDLE_UV_ARRAY = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.3359375f, 0.2265625f),
			new UnityEngine.Vector2(0.6640625f, 0.2265625f),
			new UnityEngine.Vector2(0.3359375f, 0.609375f),
			new UnityEngine.Vector2(0.6640625f, 0.609375f)
		};

		/// <summary>
		/// new float[1] holds a single 0f, so the spawn sequence is one entry, matched with the
		/// single 0 in SPAWN_FRAME_ARRAY.
		/// </summary>
		public static readonly float[] SPAWN_TIME_ARRAY = new float[1];

		public static readonly int[] SPAWN_FRAME_ARRAY = new int[1];

		/// <summary>
		/// Eight corners make two rectangles sharing the same y span, the first at the left edge
		/// and the second just right of it.
		/// </summary>
		public static readonly UnityEngine.Vector2[] ATTACK_UV_ARRAY = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.00390625f, 0.61328125f),
			new UnityEngine.Vector2(0.33203125f, 0.61328125f),
			new UnityEngine.Vector2(0.00390625f, 0.99609375f),
			new UnityEngine.Vector2(0.33203125f, 0.99609375f),
			new UnityEngine.Vector2(0.3359375f, 0.61328125f),
			new UnityEngine.Vector2(0.6640625f, 0.61328125f),
			new UnityEngine.Vector2(0.3359375f, 0.99609375f),
			new UnityEngine.Vector2(0.6640625f, 0.99609375f)
		};

		/// <summary>
		/// Paired by index with DIE_FRAME_ARRAY: entry 0 has time 0 and frame 0, entry 1 has time
		/// 0.1 and frame 1.
		/// </summary>
		public static readonly float[] DIE_TIME_ARRAY = new float[]
		{
			0f,
			0.1f
		};

		public static readonly int[] DIE_FRAME_ARRAY = new int[] { 0, 1 };

		/// <summary>
		/// Sixteen corners make four rectangles; the second and fourth are identical, and the third
		/// starts higher in y than the others.
		/// </summary>
		public static readonly UnityEngine.Vector2[] ATTACK_UV_ARRAY1 = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.66796875f, 0.61328125f),
			new UnityEngine.Vector2(0.99609375f, 0.61328125f),
			new UnityEngine.Vector2(0.66796875f, 0.99609375f),
			new UnityEngine.Vector2(0.99609375f, 0.99609375f),
			new UnityEngine.Vector2(0.3359375f, 0.61328125f),
			new UnityEngine.Vector2(0.6640625f, 0.61328125f),
			new UnityEngine.Vector2(0.3359375f, 0.99609375f),
			new UnityEngine.Vector2(0.6640625f, 0.99609375f),
			new UnityEngine.Vector2(0.00390625f, 0.66796875f),
			new UnityEngine.Vector2(0.34179688f, 0.66796875f),
			new UnityEngine.Vector2(0.00390625f, 0.99609375f),
			new UnityEngine.Vector2(0.34179688f, 0.99609375f),
			new UnityEngine.Vector2(0.3359375f, 0.61328125f),
			new UnityEngine.Vector2(0.6640625f, 0.61328125f),
			new UnityEngine.Vector2(0.3359375f, 0.99609375f),
			new UnityEngine.Vector2(0.6640625f, 0.99609375f)
		};

		/// <summary>
		/// Four times for the four frames in DIE_FRAME_ARRAY1, so frame 2 is paired with 0.9 and
		/// frame 3 with 0.975.
		/// </summary>
		public static readonly float[] DIE_TIME_ARRAY1 = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};

		public static readonly int[] DIE_FRAME_ARRAY1 = new int[]
		{
			0,
			1,
			2,
			3
		};

		/// <summary>
		/// Same y span as IDLE_UV_ARRAY but at the left edge, directly beside it in x.
		/// </summary>
		public static readonly UnityEngine.Vector2[] IDLE_UV_ARRAY1 = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.00390625f, 0.2265625f),
			new UnityEngine.Vector2(0.33203125f, 0.2265625f),
			new UnityEngine.Vector2(0.00390625f, 0.609375f),
			new UnityEngine.Vector2(0.33203125f, 0.609375f)
		};

		public static readonly float[] SPAWN_TIME_ARRAY1 = new float[1];

		public static readonly int[] SPAWN_FRAME_ARRAY1 = new int[1];

		/// <summary>
		/// Multiplies REENGAGE_COOLDOWN_TIMER (1) by the per-id cooldown factor; a factor of 0.5
		/// gives 0.5.
		/// </summary>
		public static float GetAttackCooldownAfterTime(int id)
		{
			// The factor comes straight from NPCData.cooldownTimes by id, with no clamping in this
			// method.
			return REENGAGE_COOLDOWN_TIMER * NPCData.cooldownTimes[id];
		}
		/// <summary>
		/// The int cast truncates toward zero, so a multiplier of 2.7 gives 2, 0.9 gives 0 and -1.5
		/// gives -1.
		/// </summary>
		public static int GetMultiAttackNumberByProficiency(int id)
		{
			return (int) (1f * NPCData.attackDamageMultipliers[id]);
		}

	    // Members the callers read that the table lacked.
        public static float apgg(int p0) => 1f;
        /// <summary>
        /// Corners of the whole 0–1 UV square in the same order as the tables above, so one frame
        /// covering the full texture.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// One-entry arrays: 1f here and 0 in DieFacePositionsY.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Returns 1 whatever level is passed.
        /// </summary>
        public static float getNPC_60DieTime(int level) => 1f;
        /// <summary>
        /// Returns the float 1 for any level.
        /// </summary>
        public static float getNPC_60Name(int level) => 1f;
        /// <summary>
        /// Returns 1 for any argument.
        /// </summary>
        public static float gvj(int p0) => 1f;
        /// <summary>
        /// The HIT_IDLE and NORMAL_IDLE sets share the Vector2, float and int shape of the UV, time
        /// and frame tables, each holding the full-square corners, one 1f and one 0.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
