/*
 * Holds the tuning numbers and sprite animation tables for one NPC whose per-level data comes from
 * normal-level config keys. Fixed values sit in constants, mutable static floats and readonly
 * arrays. LoadFromConf copies per-level rows from a SimpleJSON node into parallel SafeList fields,
 * and each getter maps a global level to a row through Level2Idx before reading its list.
 * LoadFromConf must run first, because the lists are null until it assigns them.
 */
using SimpleJSON;
using System.Runtime.CompilerServices;
using UnityEngine;
namespace QuavaVan
{
	/// <summary>
	/// Declared static, so the class cannot be instantiated and all callers share its tables.
	/// </summary>
	public static class NPC_470_Data
	{
		/// <summary>
		/// Value constants are paired with _CID ints, and the pairs here carry different ids. As
		/// const values, they are copied into callers at compile time.
		/// </summary>
		public const float AMULET_SHIELD_RADIUS = 130f;
		public const int AMULET_SHIELD_RADIUS_CID = 60;
		public const int AMULET_SHIELD_REDUCTION_CD_PERCENT = 100;
		public const float AMULET_SHIELD_REDUCTION_COEF_FINAL = 120f;
		public const float AMULET_SHIELD_REDUCTION_FROM = 1f;
		public const float AMULET_SHIELD_REDUCTION_HP = 866f;
		public const int AMULET_SHIELD_REDUCTION_HP_CID = 5;
		public const float AMULET_SHIELD_REDUCTION_TIME = 0.8f;
		public const int AMULET_SHIELD_REDUCTION_TIME_CID = 4;
		public const int AMULET_SHIELD_STATE_ID = 5;
		public const int AMULET_SHIELD_STATE_SC_RESOURCE_ID = 6;
		private const float BRUISE_DELAY_ATTACK = 0f;
		/// <summary>
		/// Every BRUISE_SKILL_STANDBY value is paired with a _CID constant of 26.
		/// </summary>
		public const float BRUISE_SKILL_STANDBY_CD = 0.1f;
		public const int BRUISE_SKILL_STANDBY_CD_CID = 26;
		public const float BRUISE_SKILL_STANDBY_CD_START = 0.125f;
		public const int BRUISE_SKILL_STANDBY_CD_START_CID = 26;
		public const float BRUISE_SKILL_STANDBY_DAMAGE = 1f;
		public const int BRUISE_SKILL_STANDBY_DAMAGE_CID = 26;
		public const float BRUISE_SKILL_STANDBY_DURATION = 99999f;
		public const int BRUISE_SKILL_STANDBY_DURATION_CID = 26;
		public const float BRUISE_SKILL_STANDBY_SPEED = 1.1f;
		public const int BRUISE_SKILL_STANDBY_SPEED_CID = 26;
		/// <summary>
		/// These are plain static fields, not const or readonly, so any code can change them at
		/// runtime and every later reader sees the new value.
		/// </summary>
		public static float BRUISE_SKILL_UP_AOE_RADIUS = 600f;
		public static float BRUISE_SKILL_UP_EXPEAND_DISTANCE = 100f;
		public static float BRUISE_SKILL_UP_EXTEND_ANGLE = 45f;
		public static float BRUISE_SKILL_IMPACT_AOE_MAX_RADIUS = 200f;
		public static float BRUISE_SKILL_IMPACT_AOE_OUT_SIDE_RADIUS = 400f;
		public static float BRUISE_SKILL_IMPACT_AOE_EXPAND_RADIUS = 300f;
		public static float BRUISE_SKILL_IMPACT_HIDE_TIME = 0.5f;
		public static float BRUISE_SKILL_IMPACT_RECOVER_TIME = 3f;
		/// <summary>
		/// Ascending thresholds read by Level2Idx; the lists below share its row index.
		/// </summary>
		public static SafeList<int> LEVEL_TO_HARD_LEVEL;
		public static SafeList<float> LEVEL_TO_HP_MAX_VALUES;
		public static SafeList<float> LEVEL_TO_SKILL_UP_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_SWEEP_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_IMPACT_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_SWEEP_RADIO_VALUE;
		/// <summary>
		/// Four corner entries make one frame, matching the single zero delay and box index below.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_BRUISE_RECOVER_STAND = new Vector2[]
		{
			new Vector2(0.5058594f, 0.025390625f),
			new Vector2(0.734375f, 0.2578125f),
			new Vector2(0.734375f, 0.025390625f),
			new Vector2(0.5058594f, 0.2578125f)
		};
		public static readonly float[] FRAME_DELAYS_BRUISE_RECOVER_STAND = new float[1];
		public static readonly int[] FRAME_BOXINDICES_BRUISE_RECOVER_STAND = new int[1];
		/// <summary>
		/// Eight entries give two frames, with delays 0 and 0.1 and box indices 0 and 1.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_BRUISE_STANDBY = new Vector2[]
		{
			new Vector2(0.001953125f, 0.22753906f),
			new Vector2(0.23046875f, 0.45996094f),
			new Vector2(0.23046875f, 0.22753906f),
			new Vector2(0.001953125f, 0.45996094f),
			new Vector2(0.23242188f, 0.22753906f),
			new Vector2(0.4609375f, 0.45996094f),
			new Vector2(0.4609375f, 0.22753906f),
			new Vector2(0.23242188f, 0.45996094f)
		};
		public static readonly float[] FRAME_DELAYS_BRUISE_STANDBY = new float[]
		{
			0f,
			0.1f
		};
		public static readonly int[] FRAME_BOXINDICES_BRUISE_STANDBY = new int[]
		{
			0,
			1
		};
		/// <summary>
		/// Sixteen entries give four frames, matching the four delays and box indices below.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT = new Vector2[]
		{
			new Vector2(0.23242188f, 0.22753906f),
			new Vector2(0.4609375f, 0.45996094f),
			new Vector2(0.4609375f, 0.22753906f),
			new Vector2(0.23242188f, 0.45996094f),
			new Vector2(0.5058594f, 0.025390625f),
			new Vector2(0.734375f, 0.2578125f),
			new Vector2(0.734375f, 0.025390625f),
			new Vector2(0.5058594f, 0.2578125f),
			new Vector2(0.001953125f, 0.22753906f),
			new Vector2(0.23046875f, 0.45996094f),
			new Vector2(0.23046875f, 0.22753906f),
			new Vector2(0.001953125f, 0.45996094f),
			new Vector2(0.5058594f, 0.025390625f),
			new Vector2(0.734375f, 0.2578125f),
			new Vector2(0.734375f, 0.025390625f),
			new Vector2(0.5058594f, 0.2578125f)
		};
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// One frame, paired with single zero entries in the next two arrays.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new Vector2[]
		{
			new Vector2(0.46289062f, 0.25976562f),
			new Vector2(0.69140625f, 0.4921875f),
			new Vector2(0.69140625f, 0.25976562f),
			new Vector2(0.46289062f, 0.4921875f)
		};
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new float[1];
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new int[1];
		/// <summary>
		/// Two frames, matching two delays and box indices 0 and 1.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new Vector2[]
		{
			new Vector2(0.23242188f, 0.22753906f),
			new Vector2(0.4609375f, 0.45996094f),
			new Vector2(0.4609375f, 0.22753906f),
			new Vector2(0.23242188f, 0.45996094f),
			new Vector2(0.001953125f, 0.22753906f),
			new Vector2(0.23046875f, 0.45996094f),
			new Vector2(0.23046875f, 0.22753906f),
			new Vector2(0.001953125f, 0.45996094f)
		};
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new float[]
		{
			0f,
			0.9f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new int[]
		{
			0,
			1
		};
		public static int ConvertAIState(int stateId)
		{
			return 0;
		}
		/// <summary>
		/// Creates all the lists at the same size before filling them row by row. A second call
		/// replaces them with new lists.
		/// </summary>
		public static void LoadFromConf(JSONNode nd)
		{
			// Rows 0 through NUM_NORMAL_LEVELS are read; a value of 4 gives five rows. In
			// SimpleJSON a missing key or an out-of-range index reads as 0.
			int count = nd["NUM_NORMAL_LEVELS"].AsInt + 1;
			NPC_470_Data.LEVEL_TO_HARD_LEVEL = new SafeList<int>(count);
			NPC_470_Data.LEVEL_TO_HP_MAX_VALUES = new SafeList<float>(count);
			NPC_470_Data.LEVEL_TO_SKILL_UP_ATTACK_VALUE = new SafeList<float>(count);
			NPC_470_Data.LEVEL_TO_SKILL_SWEEP_ATTACK_VALUE = new SafeList<float>(count);
			NPC_470_Data.LEVEL_TO_SKILL_IMPACT_ATTACK_VALUE = new SafeList<float>(count);
			NPC_470_Data.LEVEL_TO_SKILL_SWEEP_RADIO_VALUE = new SafeList<float>(count);
			for (int i = 0; i < count; i++)
			{
				NPC_470_Data.LEVEL_TO_HARD_LEVEL[i] = nd["NORMAL_LEVEL_HARDLEVEL"][i].AsInt;
				NPC_470_Data.LEVEL_TO_HP_MAX_VALUES[i] = nd["NORMAL_HP_MAX_VALUES"][i].AsFloat;
				NPC_470_Data.LEVEL_TO_SKILL_UP_ATTACK_VALUE[i] = nd["NORMAL_BLADE_UP_ATTACK_VALUE"][i].AsFloat;
				NPC_470_Data.LEVEL_TO_SKILL_SWEEP_ATTACK_VALUE[i] = nd["NORMAL_BLADE_SWEEP_ATTACK_VALUE"][i].AsFloat;
				NPC_470_Data.LEVEL_TO_SKILL_IMPACT_ATTACK_VALUE[i] = nd["NORMAL_BLADE_IMPACT_ATTACK_VALUE"][i].AsFloat;
				// The config key is read exactly as spelled here, so the config file must use the
				// same spelling or this list fills with zeros.
				NPC_470_Data.LEVEL_TO_SKILL_SWEEP_RADIO_VALUE[i] = nd["NORMAL_BLADE_SWEEP_RADTIO_VALUE"][i].AsFloat;
			}
		}
		public static float GetHPMaxValue(int globalLevel)
		{
			return NPC_470_Data.LEVEL_TO_HP_MAX_VALUES[NPC_470_Data.Level2Idx(globalLevel)];
		}
		/// <summary>
		/// Returns the first row whose threshold is at or above the level, else the last row. With
		/// thresholds 5 and 15, level 5 gives 0, level 6 gives 1 and level 40 gives 1.
		/// </summary>
		public static int Level2Idx(int globalLevel)
		{
			for (int i = 0; i < NPC_470_Data.LEVEL_TO_HARD_LEVEL.Length; i++)
			{
				if (globalLevel <= NPC_470_Data.LEVEL_TO_HARD_LEVEL[i])
				{
					return i;
				}
			}
			return NPC_470_Data.LEVEL_TO_HARD_LEVEL.Length - 1;
		}
		/// <summary>
		/// Each skill getter resolves the row through Level2Idx and reads its own list at that row.
		/// </summary>
		public static float GetSkillUpAttackValue(int globalLevel)
		{
			return NPC_470_Data.LEVEL_TO_SKILL_UP_ATTACK_VALUE[NPC_470_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillSweepAttackValue(int globalLevel)
		{
			return NPC_470_Data.LEVEL_TO_SKILL_SWEEP_ATTACK_VALUE[NPC_470_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillImpactAOEAttackValue(int globalLevel)
		{
			return NPC_470_Data.LEVEL_TO_SKILL_IMPACT_ATTACK_VALUE[NPC_470_Data.Level2Idx(globalLevel)];
		}
		public static float GetSweepRadioValue(int globalLevel)
		{
			return NPC_470_Data.LEVEL_TO_SKILL_SWEEP_RADIO_VALUE[NPC_470_Data.Level2Idx(globalLevel)];
		}

	    // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// These trios follow the one-frame layout of the sprite tables: four corners spanning 0 to
        /// 1, one float of 1f and one int of 0.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static float gok(int p0) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
