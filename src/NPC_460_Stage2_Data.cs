/*
 * Holds the tuning numbers and sprite animation tables for one NPC whose per-level data comes from
 * boss-level config keys. Fixed values live in compile-time constants and readonly arrays.
 * Per-level values are copied by LoadFromConf from a SimpleJSON node into static SafeList fields
 * that all share one index. Each getter turns a global level into that index through Level2Idx,
 * which scans the LEVEL_TO_HARD_LEVEL thresholds, and then reads the matching list. LoadFromConf
 * must run before any getter or Level2Idx, because the lists are null until it assigns them.
 */
using SimpleJSON;
using UnityEngine;
namespace QuavaVan
{
	/// <summary>
	/// Every member is static, so no instance state exists and all callers share the same loaded
	/// tables.
	/// </summary>
	public class NPC_460_Stage2_Data
	{
		/// <summary>
		/// Each value constant is paired with a _CID int constant of the same prefix, and every
		/// pair in this class carries 59. Because these are const, callers compiled against them
		/// copy the value into their own code, so changing one takes effect only after those
		/// callers are rebuilt.
		/// </summary>
		public const float AMULETCAGE_CD = 0.1f;
		public const int AMULETCAGE_CD_CID = 59;
		public const float AMULETCAGE_CD_START = 0.125f;
		public const int AMULETCAGE_CD_START_CID = 59;
		public const float AMULETCAGE_DAMAGE = 1f;
		public const int AMULETCAGE_DAMAGE_CID = 59;
		public const float AMULETCAGE_DURATION = 99999f;
		public const int AMULETCAGE_DURATION_CID = 59;
		public const float AMULETELECTRIC_CD = 2.8f;
		public const int AMULETELECTRIC_CD_CID = 59;
		public const float AMULETELECTRIC_CD_START = 0.9f;
		public const int AMULETELECTRIC_CD_START_CID = 59;
		public const float AMULETELECTRIC_DAMAGE = 0.9f;
		public const int AMULETELECTRIC_DAMAGE_CID = 59;
		public const float AMULETMOONLIGHTPOINTS_CD = 2.867f;
		public const int AMULETMOONLIGHTPOINTS_CD_CID = 59;
		public const float AMULETMOONLIGHTPOINTS_CD_START = 5.8f;
		public const int AMULETMOONLIGHTPOINTS_CD_START_CID = 59;
		public const float AMULETMOONLIGHTPOINTS_DAMAGE = 4f;
		public const int AMULETMOONLIGHTPOINTS_DAMAGE_CID = 59;
		public const float AMULETMOONLIGHTPOINTS_MAXHP_DAMAGE = 2.1f;
		public const int AMULETMOONLIGHTPOINTS_MAXHP_DAMAGE_CID = 59;
		/// <summary>
		/// Ascending level thresholds that Level2Idx scans to pick a row. Entry i is the highest
		/// global level still served by row i of every other LEVEL_TO_ list.
		/// </summary>
		public static SafeList<int> LEVEL_TO_HARD_LEVEL;
		/// <summary>
		/// These lists are parallel to LEVEL_TO_HARD_LEVEL: the same index i gives the values for
		/// one difficulty row, and all of them are sized and filled together in LoadFromConf.
		/// </summary>
		public static SafeList<float> LEVEL_TO_HP_MAX_VALUES;
		public static SafeList<int> LEVEL_TO_SKILL_FIREFLY_NUM;
		public static SafeList<float> LEVEL_TO_SKILL_FIREFLY_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_FIREFLY_RETREAT_DISTANCE;
		public static SafeList<float> LEVEL_TO_SKILL_RAY_CD;
		public static SafeList<float> LEVEL_TO_SKILL_RAY_START_CD;
		public static SafeList<float> LEVEL_TO_SKILL_RAY_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_RAY_MAX_HP_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_TRACE_RAY_CD;
		public static SafeList<float> LEVEL_TO_SKILL_TRACE_RAY_START_CD;
		public static SafeList<float> LEVEL_TO_SKILL_TRACE_RAY_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_TRACE_RAY_LASTING;
		public static SafeList<float> LEVEL_TO_SKILL_CAGE_CD;
		public static SafeList<float> LEVEL_TO_SKILL_CAGE_START_CD;
		public static SafeList<float> LEVEL_TO_SKILL_CAGE_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_CAGE_LASTING_TIME;
		public static SafeList<float> LEVEL_TO_SKILL_MOONLIGHT_CD;
		public static SafeList<float> LEVEL_TO_SKILL_MOONLIGHT_START_CD;
		public static SafeList<float> LEVEL_TO_SKILL_MOONLIGHT_ATTACK_VALUE;
		public static SafeList<float> LEVEL_TO_SKILL_MOONLIGHT_MAX_HP_ATTACK_VALUE;
		public static SafeList<int> LEVEL_TO_SKILL_MOONLIGHT_TIMES;
		public static SafeList<float> LEVEL_TO_HARD_SKIN_DAMAGE_REDUCE;
		/// <summary>
		/// Each frame uses four Vector2 entries: the first two are opposite corners of a rectangle
		/// and the last two are the remaining corners, so the frame count is the array length
		/// divided by four. Here four entries give one frame. Readonly stops the field from being
		/// reassigned but not its elements from being changed, and any such change is seen by every
		/// reader.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_SKILL_MOONLIGHT_STANDBY = new Vector2[]
		{
			new Vector2(0.5864258f, 0.016601562f),
			new Vector2(0.65234375f, 0.14160156f),
			new Vector2(0.65234375f, 0.016601562f),
			new Vector2(0.5864258f, 0.14160156f)
		};
		/// <summary>
		/// A float[1] holds the single value 0f, one delay for the single frame above.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_SKILL_MOONLIGHT_STANDBY = new float[1];
		/// <summary>
		/// Likewise an int[1] holds the single value 0.
		/// </summary>
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_SKILL_MOONLIGHT_STANDBY = new int[1];
		/// <summary>
		/// Eight entries give two frames, matching the two entries of the delay array that follows.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT = new Vector2[]
		{
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Entries rise from 0f, one per frame.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT = new float[]
		{
			0f,
			0.1f
		};
		/// <summary>
		/// A single box index of 0, while the sprite table above has two frames.
		/// </summary>
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT = new int[1];
		/// <summary>
		/// Sixteen entries give four frames, matching the four delays and four box indices below.
		/// Several frames reuse rectangles that also appear in other tables of this class.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new Vector2[]
		{
			new Vector2(0.7758789f, 0.032226562f),
			new Vector2(0.8417969f, 0.15722656f),
			new Vector2(0.8417969f, 0.032226562f),
			new Vector2(0.7758789f, 0.15722656f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Rising values from 0f, one per frame of the table above.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};
		/// <summary>
		/// Box indices run 0 to 3, one per frame.
		/// </summary>
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// An empty table, so zero frames, while the delay and box index arrays beside it each hold
		/// one zero entry.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new Vector2[0];
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new float[1];
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLING_HIT_TIPS_BACK = new int[1];
		/// <summary>
		/// Twenty-four entries give six frames, matching the six delays and six box indices below.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLY_LIFE = new Vector2[]
		{
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.7758789f, 0.032226562f),
			new Vector2(0.8417969f, 0.15722656f),
			new Vector2(0.8417969f, 0.032226562f),
			new Vector2(0.7758789f, 0.15722656f),
			new Vector2(0.6611328f, 0.02734375f),
			new Vector2(0.7270508f, 0.15234375f),
			new Vector2(0.7270508f, 0.02734375f),
			new Vector2(0.6611328f, 0.15234375f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Six rising values from 0f, one per frame.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLY_LIFE = new float[]
		{
			0f,
			0.075f,
			0.1f,
			2.18f,
			2.7f,
			2.775f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLY_LIFE = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		/// <summary>
		/// This table holds the same rectangles in the same order as
		/// SPRITE_TABLE_CHAPTER_START_FLASH, but the two are separate arrays, so editing one does
		/// not change the other.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_FINISH_ESCAPE_FLY_LIFE_TIPS = new Vector2[]
		{
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.36132812f, 0.0068359375f),
			new Vector2(0.4272461f, 0.13183594f),
			new Vector2(0.4272461f, 0.0068359375f),
			new Vector2(0.36132812f, 0.13183594f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Identical to FRAME_DELAYS_CHAPTER_START_FLASH; the two arrays are separate objects.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_FINISH_ESCAPE_FLY_LIFE_TIPS = new float[]
		{
			0f,
			0.05f,
			0.8f,
			0.875f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_FINISH_ESCAPE_FLY_LIFE_TIPS = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// Sixteen entries give four frames, paired with four delays and box indices 0 to 3.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_START_FLASH = new Vector2[]
		{
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.36132812f, 0.0068359375f),
			new Vector2(0.4272461f, 0.13183594f),
			new Vector2(0.4272461f, 0.0068359375f),
			new Vector2(0.36132812f, 0.13183594f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		public static readonly float[] FRAME_DELAYS_CHAPTER_START_FLASH = new float[]
		{
			0f,
			0.05f,
			0.8f,
			0.875f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_START_FLASH = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// Four frames; the second frame uses a rectangle different from the matching START_FLASH
		/// frame, while the other three match it.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_START_FLASH_TIPS = new Vector2[]
		{
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.6611328f, 0.02734375f),
			new Vector2(0.7270508f, 0.15234375f),
			new Vector2(0.7270508f, 0.02734375f),
			new Vector2(0.6611328f, 0.15234375f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Four rising values from 0f; this sequence spreads over a longer span than the
		/// START_FLASH delays.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_START_FLASH_TIPS = new float[]
		{
			0f,
			2.45f,
			2.7667f,
			2.84f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_START_FLASH_TIPS = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// Twenty-four entries give six frames. SPRITE_TABLE_CHAPTER_START_FLY_TIPS holds the same
		/// rectangles, but only the delay arrays differ between the two.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_START_FLY = new Vector2[]
		{
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.6611328f, 0.15429688f),
			new Vector2(0.7270508f, 0.27929688f),
			new Vector2(0.7270508f, 0.15429688f),
			new Vector2(0.6611328f, 0.27929688f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Six rising values from 0f, one per frame.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_START_FLY = new float[]
		{
			0f,
			0.5f,
			0.55f,
			5.65f,
			5.7f,
			5.775f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_START_FLY = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		/// <summary>
		/// Same six frames as SPRITE_TABLE_CHAPTER_START_FLY, kept as a separate array.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_START_FLY_TIPS = new Vector2[]
		{
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.6611328f, 0.15429688f),
			new Vector2(0.7270508f, 0.27929688f),
			new Vector2(0.7270508f, 0.15429688f),
			new Vector2(0.6611328f, 0.27929688f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Six rising values, with a shorter span than FRAME_DELAYS_CHAPTER_START_FLY.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_START_FLY_TIPS = new float[]
		{
			0f,
			0.075f,
			0.1f,
			3.85f,
			3.9f,
			3.975f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_START_FLY_TIPS = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		/// <summary>
		/// Twenty-four entries give six frames, matching the six delays and box indices below.
		/// </summary>
		public static readonly Vector2[] SPRITE_TABLE_CHAPTER_START_FLY_TIPS_BACK = new Vector2[]
		{
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.7758789f, 0.032226562f),
			new Vector2(0.8417969f, 0.15722656f),
			new Vector2(0.8417969f, 0.032226562f),
			new Vector2(0.7758789f, 0.15722656f),
			new Vector2(0.6611328f, 0.02734375f),
			new Vector2(0.7270508f, 0.15234375f),
			new Vector2(0.7270508f, 0.02734375f),
			new Vector2(0.6611328f, 0.15234375f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f),
			new Vector2(0.42822266f, 0.0068359375f),
			new Vector2(0.49414062f, 0.13183594f),
			new Vector2(0.49414062f, 0.0068359375f),
			new Vector2(0.42822266f, 0.13183594f),
			new Vector2(0.4951172f, 0.060546875f),
			new Vector2(0.56103516f, 0.18554688f),
			new Vector2(0.56103516f, 0.060546875f),
			new Vector2(0.4951172f, 0.18554688f)
		};
		/// <summary>
		/// Six rising values from 0f, one per frame.
		/// </summary>
		public static readonly float[] FRAME_DELAYS_CHAPTER_START_FLY_TIPS_BACK = new float[]
		{
			0f,
			0.025f,
			1.18f,
			2f,
			2.025f,
			2.075f
		};
		public static readonly int[] FRAME_BOXINDICES_CHAPTER_START_FLY_TIPS_BACK = new int[]
		{
			0,
			1,
			2,
			3,
			4,
			5
		};
		/// <summary>
		/// Builds every per-level list from the config node and then fills it row by row, so all
		/// lists end with the same length and index meaning. Calling it again replaces the lists
		/// with new ones, and any code that kept a reference to an old list keeps the old values.
		/// </summary>
		public static void LoadFromConf(JSONNode nd)
		{
			// Adds one to the configured number so rows 0 through NUM_BOSS_LEVELS are all read;
			// for example a value of 3 gives count 4 and reads indices 0, 1, 2 and 3 from each
			// config array.
			int count = nd["NUM_BOSS_LEVELS"].AsInt + 1;
			// All lists are created before the loop because the loop writes each row into every
			// list by index.
			LEVEL_TO_HARD_LEVEL = new SafeList<int>(count);
			LEVEL_TO_HP_MAX_VALUES = new SafeList<float>(count);
			LEVEL_TO_SKILL_FIREFLY_NUM = new SafeList<int>(count);
			LEVEL_TO_SKILL_FIREFLY_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_FIREFLY_RETREAT_DISTANCE = new SafeList<float>(count);
			LEVEL_TO_SKILL_RAY_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_RAY_START_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_RAY_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_RAY_MAX_HP_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_TRACE_RAY_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_TRACE_RAY_START_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_TRACE_RAY_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_TRACE_RAY_LASTING = new SafeList<float>(count);
			LEVEL_TO_SKILL_CAGE_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_CAGE_START_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_CAGE_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_CAGE_LASTING_TIME = new SafeList<float>(count);
			LEVEL_TO_SKILL_MOONLIGHT_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_MOONLIGHT_START_CD = new SafeList<float>(count);
			LEVEL_TO_SKILL_MOONLIGHT_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_MOONLIGHT_MAX_HP_ATTACK_VALUE = new SafeList<float>(count);
			LEVEL_TO_SKILL_MOONLIGHT_TIMES = new SafeList<int>(count);
			LEVEL_TO_HARD_SKIN_DAMAGE_REDUCE = new SafeList<float>(count);
			// In SimpleJSON a missing key, or an index past the end of a config array, reads as 0
			// through AsInt and AsFloat, so a short array leaves zeros in its upper rows instead
			// of raising an error.
			for (int i = 0; i < count; i++)
			{
				// The thresholds must be listed in ascending order in the config for Level2Idx to
				// map levels onto contiguous bands.
				LEVEL_TO_HARD_LEVEL[i] = nd["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
				LEVEL_TO_HP_MAX_VALUES[i] = nd["BOSS_HP_MAX_VALUES"][i].AsFloat;
				LEVEL_TO_SKILL_FIREFLY_NUM[i] = nd["SKILL_FIREFLY_NUM"][i].AsInt;
				LEVEL_TO_SKILL_FIREFLY_ATTACK_VALUE[i] = nd["SKILL_FIREFLY_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_FIREFLY_RETREAT_DISTANCE[i] = nd["SKILL_FIREFLY_RETREAT_DISTANCE"][i].AsFloat;
				LEVEL_TO_SKILL_RAY_CD[i] = nd["SKILL_RAY_CD"][i].AsFloat;
				LEVEL_TO_SKILL_RAY_START_CD[i] = nd["SKILL_RAY_START_CD"][i].AsFloat;
				LEVEL_TO_SKILL_RAY_ATTACK_VALUE[i] = nd["SKILL_RAY_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_RAY_MAX_HP_ATTACK_VALUE[i] = nd["SKILL_RAY_MAX_HP_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_TRACE_RAY_CD[i] = nd["SKILL_TRACE_RAY_CD"][i].AsFloat;
				LEVEL_TO_SKILL_TRACE_RAY_START_CD[i] = nd["SKILL_TRACE_RAY_START_CD"][i].AsFloat;
				LEVEL_TO_SKILL_TRACE_RAY_ATTACK_VALUE[i] = nd["SKILL_TRACE_RAY_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_TRACE_RAY_LASTING[i] = nd["SKILL_TRACE_RAY_LASTING"][i].AsFloat;
				LEVEL_TO_SKILL_CAGE_CD[i] = nd["SKILL_CAGE_CD"][i].AsFloat;
				LEVEL_TO_SKILL_CAGE_START_CD[i] = nd["SKILL_CAGE_START_CD"][i].AsFloat;
				LEVEL_TO_SKILL_CAGE_ATTACK_VALUE[i] = nd["SKILL_CAGE_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_CAGE_LASTING_TIME[i] = nd["SKILL_CAGE_LASTING_TIME"][i].AsFloat;
				LEVEL_TO_SKILL_MOONLIGHT_CD[i] = nd["SKILL_MOONLIGHT_CD"][i].AsFloat;
				LEVEL_TO_SKILL_MOONLIGHT_START_CD[i] = nd["SKILL_MOONLIGHT_START_CD"][i].AsFloat;
				LEVEL_TO_SKILL_MOONLIGHT_ATTACK_VALUE[i] = nd["SKILL_MOONLIGHT_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_MOONLIGHT_MAX_HP_ATTACK_VALUE[i] = nd["SKILL_MOONLIGHT_MAX_HP_ATTACK_VALUE"][i].AsFloat;
				LEVEL_TO_SKILL_MOONLIGHT_TIMES[i] = nd["SKILL_MOONLIGHT_TIMES"][i].AsInt;
				LEVEL_TO_HARD_SKIN_DAMAGE_REDUCE[i] = nd["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
			}
		}
		/// <summary>
		/// Every getter follows the same two steps: Level2Idx maps the global level to a row, then
		/// the matching list is read at that row.
		/// </summary>
		public static float GetHPMaxValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_HP_MAX_VALUES[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static int GetSkillFireflyNum(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_FIREFLY_NUM[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillFireflyAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_FIREFLY_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillFireflyRetreatDistance(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_FIREFLY_RETREAT_DISTANCE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillRayCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_RAY_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillRayStartCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_RAY_START_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillRayAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_RAY_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillRayMaxHpAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_RAY_MAX_HP_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillTraceRayCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_TRACE_RAY_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillTraceRayStartCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_TRACE_RAY_START_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillTraceRayAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_TRACE_RAY_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillTraceRayLasting(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_TRACE_RAY_LASTING[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillCageCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_CAGE_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillCageStartCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_CAGE_START_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillCageAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_CAGE_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillCageLastingTime(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_CAGE_LASTING_TIME[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillMoonlightCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_MOONLIGHT_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillMoonlightStartCD(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_MOONLIGHT_START_CD[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillMoonlightAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_MOONLIGHT_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetSkillMoonlightMaxHpAttackValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_MOONLIGHT_MAX_HP_ATTACK_VALUE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static int GetSkillMoonlightTimes(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_SKILL_MOONLIGHT_TIMES[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		public static float GetHardSkinSkillReduceValue(int globalLevel)
		{
			return NPC_460_Stage2_Data.LEVEL_TO_HARD_SKIN_DAMAGE_REDUCE[NPC_460_Stage2_Data.Level2Idx(globalLevel)];
		}
		/// <summary>
		/// Returns the first row whose threshold is at or above the level, or the last row when the
		/// level exceeds every threshold. With thresholds 10, 20 and 30, level 15 fails at row 0
		/// and matches at row 1, returning 1; level 20 also returns 1; level 35 matches none and
		/// returns 2; level 0 or below returns 0.
		/// </summary>
		public static int Level2Idx(int globalLevel)
		{
			for (int i = 0; i < NPC_460_Stage2_Data.LEVEL_TO_HARD_LEVEL.length; i++)
			{
				// The comparison is inclusive, so a level equal to a threshold belongs to that row
				// rather than the next.
				if (globalLevel <= NPC_460_Stage2_Data.LEVEL_TO_HARD_LEVEL[i])
				{
					return i;
				}
			}
			// Levels beyond the last threshold are served by the last row. If the table were
			// empty, this would return -1.
			return NPC_460_Stage2_Data.LEVEL_TO_HARD_LEVEL.length - 1;
		}

	    // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// Each trio here follows the layout of the sprite tables above: four corner entries for
        /// one frame spanning 0 to 1 on both axes, one float of 1f and one int index of 0.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The same one-frame layout as the DieFace trio.
        /// </summary>
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Another one-frame trio, with the same values as the DieFace and FlapFace arrays.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// A one-frame trio with the same contents as HIT_IDLE_00 and its paths; the arrays are
        /// separate objects.
        /// </summary>
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
