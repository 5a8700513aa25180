/*
 * Holds a second boss's tuning tables and some fixed arrays as static state, in the same layout as
 * NPC_370_Fox2_Data. InitBossData fills parallel per-level SafeLists from a SimpleJSON node, and
 * each getter maps a difficulty level to a row through GetLevelIndex. Alongside the tables sit
 * readonly Vector2, float and int arrays grouped as Uvs, Times and Indices, with counts that line
 * up across each group. The getters read fields that stay null until InitBossData has run, so it
 * must be called first.
 */
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Declared static, so the class cannot be instantiated and all its state is shared. Each
	/// InitBossData call replaces every table.
	/// </summary>
	public static class NPC_370_Girl_Data
	{
		public const float FloatSetting1 = 190f;

		public const float FloatSetting2 = 130f;

		public const float FloatSetting3 = 1300f;

		public const float FloatSetting4 = 0.8f;

		public const int IntSetting1 = 4;

		public const int IntSetting2 = 5;

		public const int IntSetting3 = 6;

		public const int IntSetting4 = 7;

		private const float FloatSetting5 = 0f;

		public const float FloatSetting6 = 0.1f;

		public const int IntSetting5 = 18;

		public const float FloatSetting7 = 0.125f;

		public const int IntSetting6 = 18;

		public const float FloatSetting8 = 1f;

		public const int IntSetting7 = 18;

		public const float FloatSetting9 = 99999f;

		public const int IntSetting8 = 18;

		public const int IntSetting9 = 101;

		public const int IntSetting10 = 0;

		public const int IntSetting11 = 18;

		public const float FloatSetting10 = 99999f;

		public const int IntSetting12 = 102;

		public const int IntSetting13 = 0;

		public const int IntSetting14 = 18;

		public const float FloatSetting11 = 99999f;

		/// <summary>
		/// Element i is the highest difficulty level served by row i of every other table, when the
		/// values ascend. The last row also takes every level above its threshold.
		/// </summary>
		public static SafeList<int> bossLevelHardLevels;

		public static SafeList<float> bossHpMaxValues;

		public static SafeList<float> skillStrikeCds;

		public static SafeList<float> skillStrikeStartCds;

		public static SafeList<float> skillNormalCds;

		public static SafeList<float> skillNormalStartCds;

		public static SafeList<float> skillDarkSealCds;

		public static SafeList<float> skillDarkSealStartCds;

		public static SafeList<float> skillDarkWaveCds;

		public static SafeList<float> skillDarkWaveStartCds;

		public static SafeList<float> normalAttackValues;

		public static SafeList<float> normalAttackRanges;

		public static SafeList<float> normalRetreatDistances;

		public static SafeList<float> strikeAttackValues;

		public static SafeList<float> strikeAttackRanges;

		public static SafeList<float> strikeRetreatDistances;

		public static SafeList<float> strikeMaxDistances;

		public static SafeList<float> strikeCurrentHpAttackRatios;

		public static SafeList<float> strikeMinRanges;

		/// <summary>
		/// waveNums is the only table besides the thresholds that holds ints. It is read with AsInt
		/// and returned as an int by GetWaveNum.
		/// </summary>
		public static SafeList<int> waveNums;

		public static SafeList<float> waveMaxAngles;

		public static SafeList<float> waveSpeeds;

		public static SafeList<float> waveMinSpeeds;

		public static SafeList<float> waveRanges;

		public static SafeList<float> waveAttackValues;

		public static SafeList<float> waveRetreatDistances;

		public static SafeList<float> waveCurrentHpAttackRatios;

		public static SafeList<float> waveDistanceMinXs;

		public static SafeList<float> waveDistanceMaxZs;

		public static SafeList<float> sealMinRadiuses;

		public static SafeList<float> sealMaxRadiuses;

		public static SafeList<float> sealShrinkSpeeds;

		public static SafeList<float> imprisonTimes;

		public static SafeList<float> hardSkinDamageReduces;

		/// <summary>
		/// readonly only stops the field from being reassigned. Elements can still be written, and
		/// any write is seen by every reader of the shared array. Uvs1 is one group of four
		/// vectors.
		/// </summary>
		public static readonly Vector2[] Uvs1 = new Vector2[]
		{
			new Vector2(0.609375f, 0.009765625f),
			new Vector2(0.87109375f, 0.25585938f),
			new Vector2(0.87109375f, 0.009765625f),
			new Vector2(0.609375f, 0.25585938f)
		};

		/// <summary>
		/// Times1 and Indices1 each have a single slot left at its default 0, one per four-vector
		/// group in Uvs1.
		/// </summary>
		public static readonly float[] Times1 = new float[1];

		public static readonly int[] Indices1 = new int[1];

		/// <summary>
		/// Eight vectors form two groups of four, matched by the two entries of Times2 and
		/// Indices2.
		/// </summary>
		public static readonly Vector2[] Uvs2 = new Vector2[]
		{
			new Vector2(0.44921875f, 0.5097656f),
			new Vector2(0.7109375f, 0.7558594f),
			new Vector2(0.7109375f, 0.5097656f),
			new Vector2(0.44921875f, 0.7558594f),
			new Vector2(0.32617188f, 0.25976562f),
			new Vector2(0.5878906f, 0.5058594f),
			new Vector2(0.5878906f, 0.25976562f),
			new Vector2(0.32617188f, 0.5058594f)
		};

		/// <summary>
		/// The values ascend, one per group in Uvs2. Indices2 lists the group positions 0 and 1 in
		/// the same order.
		/// </summary>
		public static readonly float[] Times2 = new float[]
		{
			0f,
			0.1f
		};

		public static readonly int[] Indices2 = new int[]
		{
			0,
			1
		};

		/// <summary>
		/// Sixteen vectors form four groups of four. The second and fourth groups are the same
		/// vectors as Uvs6, and the third matches Uvs7. Together these are the two groups of Uvs2.
		/// </summary>
		public static readonly Vector2[] Uvs3 = new Vector2[]
		{
			new Vector2(0.5917969f, 0.25976562f),
			new Vector2(0.8535156f, 0.5058594f),
			new Vector2(0.8535156f, 0.25976562f),
			new Vector2(0.5917969f, 0.5058594f),
			new Vector2(0.44921875f, 0.5097656f),
			new Vector2(0.7109375f, 0.7558594f),
			new Vector2(0.7109375f, 0.5097656f),
			new Vector2(0.44921875f, 0.7558594f),
			new Vector2(0.32617188f, 0.25976562f),
			new Vector2(0.5878906f, 0.5058594f),
			new Vector2(0.5878906f, 0.25976562f),
			new Vector2(0.32617188f, 0.5058594f),
			new Vector2(0.44921875f, 0.5097656f),
			new Vector2(0.7109375f, 0.7558594f),
			new Vector2(0.7109375f, 0.5097656f),
			new Vector2(0.44921875f, 0.7558594f)
		};

		/// <summary>
		/// Four ascending values, one per group of Uvs3. Indices3 lists positions 0 to 3 in order.
		/// </summary>
		public static readonly float[] Times3 = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};

		public static readonly int[] Indices3 = new int[]
		{
			0,
			1,
			2,
			3
		};

		/// <summary>
		/// Uvs4 is again a single group of four vectors.
		/// </summary>
		public static readonly Vector2[] Uvs4 = new Vector2[]
		{
			new Vector2(0.71484375f, 0.5097656f),
			new Vector2(0.9765625f, 0.7558594f),
			new Vector2(0.9765625f, 0.5097656f),
			new Vector2(0.71484375f, 0.7558594f)
		};

		/// <summary>
		/// One default-zero slot each in Times4 and Indices4, matching the single group in Uvs4.
		/// </summary>
		public static readonly float[] Times4 = new float[1];

		public static readonly int[] Indices4 = new int[1];

		/// <summary>
		/// Same single-zero shape as Times4 and Indices4.
		/// </summary>
		public static readonly float[] Times5 = new float[1];

		public static readonly int[] Indices5 = new int[1];

		/// <summary>
		/// Holds the same four vectors as the first group of Uvs2.
		/// </summary>
		public static readonly Vector2[] Uvs6 = new Vector2[]
		{
			new Vector2(0.44921875f, 0.5097656f),
			new Vector2(0.7109375f, 0.7558594f),
			new Vector2(0.7109375f, 0.5097656f),
			new Vector2(0.44921875f, 0.7558594f)
		};

		/// <summary>
		/// A single default-zero slot each, matching the one group in Uvs6.
		/// </summary>
		public static readonly float[] Times6 = new float[1];

		public static readonly int[] Indices6 = new int[1];

		/// <summary>
		/// Holds the same four vectors as the second group of Uvs2.
		/// </summary>
		public static readonly Vector2[] Uvs7 = new Vector2[]
		{
			new Vector2(0.32617188f, 0.25976562f),
			new Vector2(0.5878906f, 0.5058594f),
			new Vector2(0.5878906f, 0.25976562f),
			new Vector2(0.32617188f, 0.5058594f)
		};

		/// <summary>
		/// Creates NUM_BOSS_LEVELS + 1 rows, allocates all lists first, then uses one loop to write
		/// row i of every list from element i of its JSON array. With NUM_BOSS_LEVELS = 2, each
		/// key's array must cover indices 0, 1 and 2.
		/// </summary>
		public static void InitBossData(JSONNode bossData)
		{
			// The + 1 makes level indices run from 0 through NUM_BOSS_LEVELS inclusive.
			int length = bossData["NUM_BOSS_LEVELS"].AsInt + 1;
			NPC_370_Girl_Data.bossLevelHardLevels = new SafeList<int>(length);
			NPC_370_Girl_Data.bossHpMaxValues = new SafeList<float>(length);
			NPC_370_Girl_Data.skillStrikeCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillStrikeStartCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillNormalCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillNormalStartCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillDarkSealCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillDarkSealStartCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillDarkWaveCds = new SafeList<float>(length);
			NPC_370_Girl_Data.skillDarkWaveStartCds = new SafeList<float>(length);
			NPC_370_Girl_Data.normalAttackValues = new SafeList<float>(length);
			NPC_370_Girl_Data.normalAttackRanges = new SafeList<float>(length);
			NPC_370_Girl_Data.normalRetreatDistances = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeAttackValues = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeAttackRanges = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeRetreatDistances = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeMaxDistances = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeCurrentHpAttackRatios = new SafeList<float>(length);
			NPC_370_Girl_Data.strikeMinRanges = new SafeList<float>(length);
			NPC_370_Girl_Data.waveNums = new SafeList<int>(length);
			NPC_370_Girl_Data.waveMaxAngles = new SafeList<float>(length);
			NPC_370_Girl_Data.waveSpeeds = new SafeList<float>(length);
			NPC_370_Girl_Data.waveMinSpeeds = new SafeList<float>(length);
			NPC_370_Girl_Data.waveRanges = new SafeList<float>(length);
			NPC_370_Girl_Data.waveAttackValues = new SafeList<float>(length);
			NPC_370_Girl_Data.waveRetreatDistances = new SafeList<float>(length);
			NPC_370_Girl_Data.waveCurrentHpAttackRatios = new SafeList<float>(length);
			NPC_370_Girl_Data.waveDistanceMinXs = new SafeList<float>(length);
			NPC_370_Girl_Data.waveDistanceMaxZs = new SafeList<float>(length);
			NPC_370_Girl_Data.sealMinRadiuses = new SafeList<float>(length);
			NPC_370_Girl_Data.sealMaxRadiuses = new SafeList<float>(length);
			NPC_370_Girl_Data.sealShrinkSpeeds = new SafeList<float>(length);
			NPC_370_Girl_Data.imprisonTimes = new SafeList<float>(length);
			NPC_370_Girl_Data.hardSkinDamageReduces = new SafeList<float>(length);
			// Filling every table at the same index in one pass keeps the rows aligned, so a
			// GetLevelIndex result is valid for all of them.
			for (int i = 0; i < length; i++)
			{
				// These thresholds decide the row for every getter. GetLevelIndex takes the first
				// one that is not below the requested level, so they should ascend.
				NPC_370_Girl_Data.bossLevelHardLevels[i] = bossData["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
				NPC_370_Girl_Data.bossHpMaxValues[i] = bossData["BOSS_HP_MAX_VALUES"][i].AsFloat;
				NPC_370_Girl_Data.skillStrikeCds[i] = bossData["SKILL_STRIKE_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillStrikeStartCds[i] = bossData["SKILL_STRIKE_START_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillNormalCds[i] = bossData["SKILL_NORMAL_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillNormalStartCds[i] = bossData["SKILL_NORMAL_START_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillDarkSealCds[i] = bossData["SKILL_DARK_SEAL_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillDarkSealStartCds[i] = bossData["SKILL_DARK_SEAL_START_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillDarkWaveCds[i] = bossData["SKILL_DARK_WAVE_CD"][i].AsFloat;
				NPC_370_Girl_Data.skillDarkWaveStartCds[i] = bossData["SKILL_DARK_WAVE_START_CD"][i].AsFloat;
				NPC_370_Girl_Data.normalAttackValues[i] = bossData["NORMAL_ATTACK_VALUE"][i].AsFloat;
				NPC_370_Girl_Data.normalAttackRanges[i] = bossData["NORMAL_ATTACK_RANGE"][i].AsFloat;
				NPC_370_Girl_Data.normalRetreatDistances[i] = bossData["NORMAL_RETREAT_DISTANCE"][i].AsFloat;
				NPC_370_Girl_Data.strikeAttackValues[i] = bossData["STRIKE_ATTACK_VALUE"][i].AsFloat;
				NPC_370_Girl_Data.strikeAttackRanges[i] = bossData["STRIKE_ATTACK_RANGE"][i].AsFloat;
				NPC_370_Girl_Data.strikeRetreatDistances[i] = bossData["STRIKE_RETREAT_DISTANCE"][i].AsFloat;
				NPC_370_Girl_Data.strikeMaxDistances[i] = bossData["STRIKE_MAX_DISTANCE"][i].AsFloat;
				NPC_370_Girl_Data.strikeCurrentHpAttackRatios[i] = bossData["STRIKE_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
				NPC_370_Girl_Data.strikeMinRanges[i] = bossData["STRIKE_MIN_RANGE"][i].AsFloat;
				// WAVE_NUM is read with AsInt, unlike the surrounding values, to match the int
				// type of waveNums.
				NPC_370_Girl_Data.waveNums[i] = bossData["WAVE_NUM"][i].AsInt;
				NPC_370_Girl_Data.waveMaxAngles[i] = bossData["WAVE_MAX_ANGLE"][i].AsFloat;
				NPC_370_Girl_Data.waveSpeeds[i] = bossData["WAVE_SPEED"][i].AsFloat;
				NPC_370_Girl_Data.waveMinSpeeds[i] = bossData["WAVE_MIN_SPEED"][i].AsFloat;
				NPC_370_Girl_Data.waveRanges[i] = bossData["WAVE_RANGE"][i].AsFloat;
				NPC_370_Girl_Data.waveAttackValues[i] = bossData["WAVE_ATTACK_VALUE"][i].AsFloat;
				NPC_370_Girl_Data.waveRetreatDistances[i] = bossData["WAVE_RETREAT_DISTANCE"][i].AsFloat;
				NPC_370_Girl_Data.waveCurrentHpAttackRatios[i] = bossData["WAVE_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
				NPC_370_Girl_Data.waveDistanceMinXs[i] = bossData["WAVE_DISTANCE_MIN_X"][i].AsFloat;
				NPC_370_Girl_Data.waveDistanceMaxZs[i] = bossData["WAVE_DISTANCE_MAX_Z"][i].AsFloat;
				NPC_370_Girl_Data.sealMinRadiuses[i] = bossData["SEAL_MIN_RADIUS"][i].AsFloat;
				NPC_370_Girl_Data.sealMaxRadiuses[i] = bossData["SEAL_MAX_RADIUS"][i].AsFloat;
				NPC_370_Girl_Data.sealShrinkSpeeds[i] = bossData["SEAL_SHRINK_SPEED"][i].AsFloat;
				NPC_370_Girl_Data.imprisonTimes[i] = bossData["IMPRISON_TIME"][i].AsFloat;
				NPC_370_Girl_Data.hardSkinDamageReduces[i] = bossData["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
			}
		}

		/// <summary>
		/// Example: with thresholds [5, 15], difficulty 3 uses row 0, difficulty 15 uses row 0 only
		/// if it is at most 5, so here it uses row 1. Difficulty 50 clamps to row 1.
		/// </summary>
		public static float GetBossHpMaxValue(int difficultyLevel)
		{
			return NPC_370_Girl_Data.bossHpMaxValues[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		/// <summary>
		/// The strike cooldown and its start value come from separate JSON keys but always from the
		/// same row.
		/// </summary>
		public static float GetSkillStrikeCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillStrikeCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillStrikeStartCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillStrikeStartCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillNormalCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillNormalCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillNormalStartCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillNormalStartCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillDarkSealCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillDarkSealCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillDarkSealStartCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillDarkSealStartCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillDarkWaveCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillDarkWaveCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSkillDarkWaveStartCd(int difficultyLevel)
		{
			return NPC_370_Girl_Data.skillDarkWaveStartCds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetNormalAttackValue(int difficultyLevel)
		{
			return NPC_370_Girl_Data.normalAttackValues[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetNormalAttackRange(int difficultyLevel)
		{
			return NPC_370_Girl_Data.normalAttackRanges[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetNormalRetreatDistance(int difficultyLevel)
		{
			return NPC_370_Girl_Data.normalRetreatDistances[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeAttackValue(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeAttackValues[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeAttackRange(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeAttackRanges[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeRetreatDistance(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeRetreatDistances[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeMaxDistance(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeMaxDistances[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeCurrentHpAttackRatio(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeCurrentHpAttackRatios[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetStrikeMinRange(int difficultyLevel)
		{
			return NPC_370_Girl_Data.strikeMinRanges[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		/// <summary>
		/// Unlike the other table getters, this returns an int, taken straight from waveNums.
		/// </summary>
		public static int GetWaveNum(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveNums[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveMaxAngle(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveMaxAngles[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveSpeed(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveSpeeds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveMinSpeed(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveMinSpeeds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveRange(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveRanges[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveAttackValue(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveAttackValues[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveRetreatDistance(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveRetreatDistances[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveCurrentHpAttackRatio(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveCurrentHpAttackRatios[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		/// <summary>
		/// The minimum X and maximum Z values are two independent tables. Neither getter derives
		/// one from the other.
		/// </summary>
		public static float GetWaveDistanceMinX(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveDistanceMinXs[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetWaveDistanceMaxZ(int difficultyLevel)
		{
			return NPC_370_Girl_Data.waveDistanceMaxZs[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSealMinRadius(int difficultyLevel)
		{
			return NPC_370_Girl_Data.sealMinRadiuses[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSealMaxRadius(int difficultyLevel)
		{
			return NPC_370_Girl_Data.sealMaxRadiuses[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetSealShrinkSpeed(int difficultyLevel)
		{
			return NPC_370_Girl_Data.sealShrinkSpeeds[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		public static float GetImprisonTime(int difficultyLevel)
		{
			return NPC_370_Girl_Data.imprisonTimes[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		/// <summary>
		/// Returns HARD_SKIN_DAMAGE_REDUCE for the chosen row, as stored.
		/// </summary>
		public static float GetHardSkinDamageReduce(int difficultyLevel)
		{
			return NPC_370_Girl_Data.hardSkinDamageReduces[NPC_370_Girl_Data.GetLevelIndex(difficultyLevel)];
		}

		/// <summary>
		/// Scans in index order and returns the first row whose threshold is at least
		/// difficultyLevel. With [10, 20, 30], level 20 gives 1 and level 21 gives 2. Levels below
		/// the first threshold give 0.
		/// </summary>
		public static int GetLevelIndex(int difficultyLevel)
		{
			for (int i = 0; i < NPC_370_Girl_Data.bossLevelHardLevels.Length; i++)
			{
				// Using <= puts a level that equals a threshold into that threshold's row.
				if (difficultyLevel <= NPC_370_Girl_Data.bossLevelHardLevels[i])
				{
					return i;
				}
			}
			// Levels above every threshold fall to the last row. An empty table gives -1.
			return NPC_370_Girl_Data.bossLevelHardLevels.Length - 1;
		}

		/// <summary>
		/// Indexes NPCData.npcLevelDatas directly with difficultyLevel rather than through
		/// GetLevelIndex, so the argument must be a valid index into that collection.
		/// </summary>
		public static int GetLevelValue(int difficultyLevel)
		{
			return (int)(0f * NPCData.npcLevelDatas[difficultyLevel]);
		}

	    // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// Each of these sets follows the same shape as the Uvs, Times and Indices groups above:
        /// four Vector2 entries paired with a one-element float array and a one-element int array.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Same four-vector, one-float, one-int layout as the DieFace arrays.
        /// </summary>
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// HIT_IDLE_00 pairs with HIT_IDLE_FOREVER_PATH_00 and HIT_IDLE_SEQ_PATH_00 in that same
        /// layout.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// NORMAL_IDLE_00 and its two companion arrays repeat the layout and values of the HIT_IDLE
        /// set.
        /// </summary>
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
