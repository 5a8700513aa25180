/*
 * Supplies another NPC kind's tuning constants and sprite-sheet UV, time and frame tables in the
 * same layout as NPC_60_Data, plus methods that derive a cooldown, two proficiency timers and a
 * multi-attack count. Three of those methods index per-id factor tables in NPCData, while
 * GetProficiencyDecTimer picks between two fixed values from the id alone. Its perception
 * distances are much shorter than NPC_60_Data's, 33 on both axes against 200 and 450. The arrays
 * are static and shared, so changing an element affects every caller.
 */
using UnityEngine;
namespace QuavaVan
{
	public static class NPC_70_Data
	{
		public const float DEFAULT_PERCEPTION_DISTANCE_Z = 33f;

		public const float DEFAULT_PERCEPTION_DISTANCE_X = 33f;

		public const float DEFAULT_PERCEPTION_ANGLE = 120f;

		public const float DEFAULT_PERCEPTION_HEIGHT = 1f;

		public const float DEFAULT_PERCEPTION_FAN_RADIUS = 866f;

		public const float PERCEPTION_CHECK_INTERVAL = 0.11f;

		public const float PURSUEING_DISTANCE_TARGET_FAR = 100f;

		public const float PURSUEING_DISTANCE_RANGE = 50f;

		public const float PURSUEING_DISTANCE_TARGET_GIVEUP = 110f;

		public const float PURSUEING_DISTANCE_TARGET_CHASING_TIME = 0.8f;

		public const float PURSUEING_DISTANCE_TARGET_CHASING_MAX_DISTANCE = 800f;

		public const int DEFAULT_PERCEPTION_CONE_CELL_ANGLE = 60;

		public const int DEFAULT_PERCEPTION_CIRCLE_CELL_ANGLE = 100;

		public const float LOST_TARGET_WAITING_TIME = 0.3f;

		private const float REENGAGE_COOLDOWN_DISTANCE = 160f;

		private const float REENGAGE_COOLDOWN_TIMER = 1f;

		/// <summary>
		/// Private here, unlike NPC_60_Data's public constant of the same name, so outside code
		/// only sees it through GetProficiencyDecTimer.
		/// </summary>
		private const float PROFICIENCY_DEC_TIMER = 0.33333f;

		/// <summary>
		/// Its value equals the 16 that GetMultiAttackNumberByProficiency multiplies by.
		/// </summary>
		private const float MULTI_ATTACK_SCALE = 16f;

		public const float PROFICIENCY_INC_TIMER = 0.1f;

		public const int DEFAULT_ANIM_MAX_WIDTH = 14;

		public const float DEFAULT_ANIM_INTERVAL = 0.125f;

		public const int DEFAULT_ANIM_FRAME = 14;

		public const float ATTACK_TIME = 1f;

		public const int ATTACK_FRAME = 14;

		public const float DIE_TIME = 99999f;

		public const int DIE_FRAME = 14;

		/// <summary>
		/// A single rectangle near the bottom of the sheet, corners in the same (left, bottom),
		/// (right, bottom), (left, top), (right, top) order used throughout.
		/// </summary>
		public static readonly UnityEngine.Vector2[] IDLE_UV_ARRAY = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.30273438f, 0.017578125f),
			new UnityEngine.Vector2(0.56640625f, 0.017578125f),
			new UnityEngine.Vector2(0.30273438f, 0.19335938f),
			new UnityEngine.Vector2(0.56640625f, 0.19335938f)
		};

		/// <summary>
		/// A single 0f, matched by index with the single 0 in SPAWN_FRAME_ARRAY.
		/// </summary>
		public static readonly float[] SPAWN_TIME_ARRAY = new float[1];

		public static readonly int[] SPAWN_FRAME_ARRAY = new int[1];

		/// <summary>
		/// Two rectangles with the same x span stacked in y: the first is the upper one and the
		/// second sits just beneath it.
		/// </summary>
		public static readonly UnityEngine.Vector2[] ATTACK_UV_ARRAY = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.5644531f, 0.8203125f),
			new UnityEngine.Vector2(0.828125f, 0.8203125f),
			new UnityEngine.Vector2(0.5644531f, 0.99609375f),
			new UnityEngine.Vector2(0.828125f, 0.99609375f),
			new UnityEngine.Vector2(0.5644531f, 0.640625f),
			new UnityEngine.Vector2(0.828125f, 0.640625f),
			new UnityEngine.Vector2(0.5644531f, 0.81640625f),
			new UnityEngine.Vector2(0.828125f, 0.81640625f)
		};

		public static readonly float[] DIE_TIME_ARRAY = new float[]
		{
			0f,
			0.1f
		};

		public static readonly int[] DIE_FRAME_ARRAY = new int[] { 0, 1 };

		/// <summary>
		/// Four rectangles in one column; the second and fourth are the same, and they and the
		/// third repeat the two rectangles of ATTACK_UV_ARRAY.
		/// </summary>
		public static readonly UnityEngine.Vector2[] ATTACK_UV_ARRAY1 = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.5644531f, 0.4609375f),
			new UnityEngine.Vector2(0.828125f, 0.4609375f),
			new UnityEngine.Vector2(0.5644531f, 0.63671875f),
			new UnityEngine.Vector2(0.828125f, 0.63671875f),
			new UnityEngine.Vector2(0.5644531f, 0.640625f),
			new UnityEngine.Vector2(0.828125f, 0.640625f),
			new UnityEngine.Vector2(0.5644531f, 0.81640625f),
			new UnityEngine.Vector2(0.828125f, 0.81640625f),
			new UnityEngine.Vector2(0.5644531f, 0.8203125f),
			new UnityEngine.Vector2(0.828125f, 0.8203125f),
			new UnityEngine.Vector2(0.5644531f, 0.99609375f),
			new UnityEngine.Vector2(0.828125f, 0.99609375f),
			new UnityEngine.Vector2(0.5644531f, 0.640625f),
			new UnityEngine.Vector2(0.828125f, 0.640625f),
			new UnityEngine.Vector2(0.5644531f, 0.81640625f),
			new UnityEngine.Vector2(0.828125f, 0.81640625f)
		};
		/// <summary>
		/// Paired by index with DIE_FRAME_ARRAY1, so frames 0 to 3 come at 0, 0.85, 0.9 and 0.975.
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
		/// Same x span as IDLE_UV_ARRAY, placed directly above it in y.
		/// </summary>
		public static readonly UnityEngine.Vector2[] IDLE_UV_ARRAY1 = new UnityEngine.Vector2[]
		{
			new UnityEngine.Vector2(0.30273438f, 0.19726562f),
			new UnityEngine.Vector2(0.56640625f, 0.19726562f),
			new UnityEngine.Vector2(0.30273438f, 0.37304688f),
			new UnityEngine.Vector2(0.56640625f, 0.37304688f)
		};
		/// <summary>
		/// Both spawn arrays hold one zero element, giving a one-entry sequence.
		/// </summary>
		public static readonly float[] SPAWN_TIME_ARRAY1 = new float[1];
		public static readonly int[] SPAWN_FRAME_ARRAY1 = new int[1];

		public static float GetAttackCooldownAfterTime(int id)
		{
			// Scales REENGAGE_COOLDOWN_TIMER (1) by the per-id cooldown factor; a factor of 0.5
			// gives 0.5.
			return REENGAGE_COOLDOWN_TIMER * NPCData.cooldownTimes[id];
		}

		/// <summary>
		/// The scale REENGAGE_COOLDOWN_TIMER is 1, so the result equals
		/// NPCData.proficiencyIncSpeeds[id]; a speed of 0.25 gives 0.25.
		/// </summary>
		public static float GetProficiencyIncTimer(int id)
		{
			return REENGAGE_COOLDOWN_TIMER * NPCData.proficiencyIncSpeeds[id];
		}

		/// <summary>
		/// Reads no table: ids of 2 or less, including 0 and negatives, get 0.66666, about twice
		/// PROFICIENCY_DEC_TIMER, and ids of 3 and up get 0.33333.
		/// </summary>
		public static float GetProficiencyDecTimer(int id)
		{
			if (id <= 2)
			{
				return 0.66666f;
			}
			return PROFICIENCY_DEC_TIMER;
		}
		/// <summary>
		/// Sixteen times the multiplier, truncated toward zero by the int cast: 0.5 gives 8, 0.3
		/// gives 4.8 and so 4, and any multiplier below 1/16 gives 0.
		/// </summary>
		public static int GetMultiAttackNumberByProficiency(int id)
		{
			return (int)(16f * NPCData.attackDamageMultipliers[id]);
		}

	    // Members the callers read that the table lacked.
        public static float apgh(int p0) => 1f;
        /// <summary>
        /// Corners of the full 0–1 UV square in the shared corner order, so one frame spanning the
        /// whole texture; the position arrays beside it each hold one value.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Returns 10 whatever level is passed, as getNPC_70AttackPower also does.
        /// </summary>
        public static float getNPC_70AttackCount(int level) => 10f;
        public static float getNPC_70AttackPower(int level) => 10f;
        /// <summary>
        /// Returns 1 for any level, as the name getter below does.
        /// </summary>
        public static float getNPC_70DieTime(int level) => 1f;
        public static float getNPC_70Name(int level) => 1f;
        /// <summary>
        /// Returns 1 for any argument.
        /// </summary>
        public static float gww(int p0) => 1f;
        /// <summary>
        /// The HIT_IDLE and NORMAL_IDLE sets follow the Vector2, float and int shape of the UV,
        /// time and frame tables, each with the full-square corners, one 1f and one 0.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
};
