/*
 * Holds per-hard-level tuning values as static lists filled from a JSON node, along with fixed
 * arrays of texture coordinates and timings for skin and claw materials. LoadFromJSON must run
 * first. It reads NUM_BOSS_LEVELS, gives every list that length plus one, and copies element i of
 * each named JSON array into slot i. Each getter that takes hardLevel turns it into a band index
 * through GetHardLevelIndex, which scans the bossLevelHardlevel thresholds, and then reads that
 * index from one list, so all lists are parallel. The getters and arrays after the table getters
 * return fixed literals and never touch the loaded lists.
 */
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	public class NPC_370_Fox0_Data
	{
		/// <summary>
		/// The constructor does nothing. All tuning data lives in static members, so every instance
		/// and every caller shares the same tables.
		/// </summary>
		public NPC_370_Fox0_Data()
		{
		}

		/// <summary>
		/// These are compile-time constants, so C# copies their values into each assembly that
		/// reads them. Changing one needs a rebuild of every reader, not just this class.
		/// </summary>
		public const float BASE_BEVELLED_FIRE_RANGE = 0.8f;
		public const int MAX_SKIN_MATTERIAL_SIZE = 4;
		public const int MAX_ATTACK_EFFECT_ID = 5;
		public const int MAX_CLAW1_EFFECT_ID = 6;
		public const int MAX_CLAW2_EFFECT_ID = 7;
		public const int MAX_HIT_DOODAD_ID = 8;
		public const int MAX_HIT_SOUND = 9;
		public const float MAX_HIT_EFFECT_YOFFSET = 0.1f;
		public const int COMMON_ATTACK_ANIM_ID = 41;
		public const float COMMON_ATTACK_EXIT_TIME = 0.125f;
		public const int COMMON_CLAW1_ANIM_ID = 41;
		public const float COMMON_CLAW1_EXIT_TIME = 1f;
		public const int COMMON_CLAW2_ANIM_ID = 41;
		public const float COMMON_CLAW2_EXIT_TIME = 99999f;
		public const int COMMON_CHARGE_ANIM_ID = 41;
		public const int COMMON_CHARGE_ANIM_HASH = 101;
		public const int COMMON_CHARGE_ANIM_LAYER = 0;
		public const int COMMON_STONE_ANIM_ID = 41;
		public const float COMMON_STONE_EXIT_TIME = 99999f;
		public const int COMMON_PULL_ANIM_ID = 102;
		public const int COMMON_PULL_ANIM_LAYER = 0;
		public const int COMMON_PILLAR_ANIM_ID = 41;
		public const float COMMON_PILLAR_EXIT_TIME = 99999f;
		/// <summary>
		/// Holds the upper hardLevel bound of each band, in list order. GetHardLevelIndex compares
		/// hardLevel against these, and the index it finds selects the entry in every other list
		/// below.
		/// </summary>
		public static SafeList<int> bossLevelHardlevel;
		/// <summary>
		/// Each of these lists holds one value per band, at the same index as the matching
		/// threshold in bossLevelHardlevel. All of them stay null until LoadFromJSON assigns them.
		/// </summary>
		public static SafeList<float> bossHpMaxValues;
		public static SafeList<float> nearFireAttackValue;
		public static SafeList<float> skillClaw1Cd;
		public static SafeList<float> skillClaw1StartCd;
		public static SafeList<float> skillClaw2Cd;
		public static SafeList<float> skillClaw2StartCd;
		public static SafeList<float> skillStoneCd;
		public static SafeList<float> skillStoneStartCd;
		public static SafeList<float> skillFireShockCd;
		public static SafeList<float> skillFireShockStartCd;
		public static SafeList<float> skillFireBallCd;
		public static SafeList<float> skillFireBallStartCd;
		public static SafeList<float> skillFlameCd;
		public static SafeList<float> skillFlameStartCd;
		public static SafeList<float> clawAttackValue;
		public static SafeList<float> clawAttackRange;
		public static SafeList<float> clawRetreatDistance;
		public static SafeList<float> fireBallAttackValue;
		public static SafeList<float> fireBallMaxHpAttackRatio;
		public static SafeList<float> fireBallSpeed;
		public static SafeList<float> fireBallAttackRange;
		public static SafeList<float> fireBallTime;
		public static SafeList<float> fireBlastAttackValue;
		public static SafeList<float> fireBlastAttackRange;
		public static SafeList<float> fireBlastRetreatDistance;
		public static SafeList<float> stoneExistTime;
		public static SafeList<float> stoneAttackValue;
		public static SafeList<float> stoneMaxHp;
		public static SafeList<float> stoneCurrentHpAttackRatio;
		public static SafeList<float> stoneRetreatDistance;
		public static SafeList<float> stoneBeHitIntervalTime;
		public static SafeList<float> pullTime;
		public static SafeList<float> minPullScale;
		public static SafeList<float> maxPullScale;
		public static SafeList<float> firePillarAttackValue;
		public static SafeList<float> firePillarRetreatDistance;
		public static SafeList<float> firePillarMaxAngle;
		public static SafeList<float> firePillarAngleSpeed;
		public static SafeList<float> firePillarCurrentHpAttackRatio;
		public static SafeList<float> firePillarCenterPower;
		public static SafeList<float> hardSkinDamageReduce;
		/// <summary>
		/// Each group of four positions uses two x values and two y values, listed as (x0,y0),
		/// (x1,y1), (x1,y0), (x0,y1). This set has one group.
		/// </summary>
		public static readonly Vector2[] SKIN_BLOOD_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.9033203f, 0.35546875f),
			new Vector2(0.9892578f, 0.53125f),
			new Vector2(0.9892578f, 0.35546875f),
			new Vector2(0.9033203f, 0.53125f)
		};
		/// <summary>
		/// new float[1] holds a single 0, so the blood set has one appearing time of 0. It also has
		/// one type of 0 below, matching its single group of positions.
		/// </summary>
		public static readonly float[] SKIN_BLOOD_MATERIAL_APPEARING_TIMES = new float[1];
		public static readonly int[] SKIN_BLOOD_MATERIAL_TYPES = new int[1];
		/// <summary>
		/// Eight positions make two groups of four, in the same corner order as the blood set.
		/// </summary>
		public static readonly Vector2[] SKIN_NORMAL_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.6982422f, 0.8203125f),
			new Vector2(0.7841797f, 0.99609375f),
			new Vector2(0.7841797f, 0.8203125f),
			new Vector2(0.6982422f, 0.99609375f),
			new Vector2(0.7861328f, 0.8203125f),
			new Vector2(0.8720703f, 0.99609375f),
			new Vector2(0.8720703f, 0.8203125f),
			new Vector2(0.7861328f, 0.99609375f)
		};
		/// <summary>
		/// Holds two times, as many as the normal set has position groups: 0 and 0.1.
		/// </summary>
		public static readonly float[] SKIN_NORMAL_MATERIAL_APPEARING_TIMES = new float[]
		{
			0f,
			0.1f
		};
		public static readonly int[] SKIN_NORMAL_MATERIAL_TYPES = new int[1];
		/// <summary>
		/// Sixteen positions make four groups. Groups two, three and four repeat the normal set's
		/// first, second and first groups.
		/// </summary>
		public static readonly Vector2[] SKIN_HARD_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.6591797f, 0.1015625f),
			new Vector2(0.7451172f, 0.27734375f),
			new Vector2(0.7451172f, 0.1015625f),
			new Vector2(0.6591797f, 0.27734375f),
			new Vector2(0.6982422f, 0.8203125f),
			new Vector2(0.7841797f, 0.99609375f),
			new Vector2(0.7841797f, 0.8203125f),
			new Vector2(0.6982422f, 0.99609375f),
			new Vector2(0.7861328f, 0.8203125f),
			new Vector2(0.8720703f, 0.99609375f),
			new Vector2(0.8720703f, 0.8203125f),
			new Vector2(0.7861328f, 0.99609375f),
			new Vector2(0.6982422f, 0.8203125f),
			new Vector2(0.7841797f, 0.99609375f),
			new Vector2(0.7841797f, 0.8203125f),
			new Vector2(0.6982422f, 0.99609375f)
		};
		/// <summary>
		/// Holds four ascending times, one per group of hard positions: 0, 0.85, 0.9 and 0.975.
		/// </summary>
		public static readonly float[] SKIN_HARD_MATERIAL_APPEARING_TIMES = new float[]
		{
			0f,
			0.85f,
			0.9f,
			0.975f
		};
		/// <summary>
		/// Types 0 to 3 give each hard group its own type, while the blood, normal and die sets
		/// hold only type 0.
		/// </summary>
		public static readonly int[] SKIN_HARD_MATERIAL_TYPES = new int[]
		{
			0,
			1,
			2,
			3
		};
		/// <summary>
		/// Holds one group of four positions, with a single time of 0 and a single type of 0 in the
		/// two arrays that follow.
		/// </summary>
		public static readonly Vector2[] SKIN_DIE_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.87402344f, 0.8203125f),
			new Vector2(0.95996094f, 0.99609375f),
			new Vector2(0.95996094f, 0.8203125f),
			new Vector2(0.87402344f, 0.99609375f)
		};
		public static readonly float[] SKIN_DIE_MATERIAL_APPEARING_TIMES = new float[1];
		public static readonly int[] SKIN_DIE_MATERIAL_TYPES = new int[1];
		/// <summary>
		/// Both claw1 collider arrays hold a single 0: one height and one type.
		/// </summary>
		public static readonly float[] CLAW1_COLLIDER_HEIGHTS = new float[1];
		public static readonly int[] CLAW1_COLLIDER_TYPES = new int[1];
		/// <summary>
		/// Uses the same four coordinates as the first group of SKIN_NORMAL_MATERIAL_POSITIONS.
		/// </summary>
		public static readonly Vector2[] CLAW1_NORMAL_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.6982422f, 0.8203125f),
			new Vector2(0.7841797f, 0.99609375f),
			new Vector2(0.7841797f, 0.8203125f),
			new Vector2(0.6982422f, 0.99609375f)
		};
		public static readonly float[] CLAW1_NORMAL_MATERIAL_APPEARING_TIMES = new float[1];
		public static readonly int[] CLAW1_NORMAL_MATERIAL_TYPES = new int[1];
		/// <summary>
		/// Uses the same four coordinates as the second group of SKIN_NORMAL_MATERIAL_POSITIONS.
		/// </summary>
		public static readonly Vector2[] CLAW1_HARD_MATERIAL_POSITIONS = new Vector2[]
		{
			new Vector2(0.7861328f, 0.8203125f),
			new Vector2(0.8720703f, 0.99609375f),
			new Vector2(0.8720703f, 0.8203125f),
			new Vector2(0.7861328f, 0.99609375f)
		};

		/// <summary>
		/// Builds every list anew, so a second call throws away the earlier data for all callers at
		/// once. Each key read in the loop is expected to name a JSON array with at least count
		/// elements. Index i of that array becomes band i.
		/// </summary>
		public static void LoadFromJSON(JSONNode json)
		{
			// The + 1 turns NUM_BOSS_LEVELS into a slot count. A value of 0 gives one band, and a
			// value of 2 gives three bands, which the loop reads as elements 0, 1 and 2.
			int count = json["NUM_BOSS_LEVELS"].AsInt + 1;
			// Every list gets the same length, so any band index from GetHardLevelIndex is a valid
			// index in all of them.
			bossLevelHardlevel = new SafeList<int>(count);
			bossHpMaxValues = new SafeList<float>(count);
			nearFireAttackValue = new SafeList<float>(count);
			skillClaw1Cd = new SafeList<float>(count);
			skillClaw1StartCd = new SafeList<float>(count);
			skillClaw2Cd = new SafeList<float>(count);
			skillClaw2StartCd = new SafeList<float>(count);
			skillStoneCd = new SafeList<float>(count);
			skillStoneStartCd = new SafeList<float>(count);
			skillFireShockCd = new SafeList<float>(count);
			skillFireShockStartCd = new SafeList<float>(count);
			skillFireBallCd = new SafeList<float>(count);
			skillFireBallStartCd = new SafeList<float>(count);
			skillFlameCd = new SafeList<float>(count);
			skillFlameStartCd = new SafeList<float>(count);
			clawAttackValue = new SafeList<float>(count);
			clawAttackRange = new SafeList<float>(count);
			clawRetreatDistance = new SafeList<float>(count);
			fireBallAttackValue = new SafeList<float>(count);
			fireBallMaxHpAttackRatio = new SafeList<float>(count);
			fireBallSpeed = new SafeList<float>(count);
			fireBallAttackRange = new SafeList<float>(count);
			fireBallTime = new SafeList<float>(count);
			fireBlastAttackValue = new SafeList<float>(count);
			fireBlastAttackRange = new SafeList<float>(count);
			fireBlastRetreatDistance = new SafeList<float>(count);
			stoneExistTime = new SafeList<float>(count);
			stoneAttackValue = new SafeList<float>(count);
			stoneMaxHp = new SafeList<float>(count);
			stoneCurrentHpAttackRatio = new SafeList<float>(count);
			stoneRetreatDistance = new SafeList<float>(count);
			stoneBeHitIntervalTime = new SafeList<float>(count);
			pullTime = new SafeList<float>(count);
			minPullScale = new SafeList<float>(count);
			maxPullScale = new SafeList<float>(count);
			firePillarAttackValue = new SafeList<float>(count);
			firePillarRetreatDistance = new SafeList<float>(count);
			firePillarMaxAngle = new SafeList<float>(count);
			firePillarAngleSpeed = new SafeList<float>(count);
			firePillarCurrentHpAttackRatio = new SafeList<float>(count);
			firePillarCenterPower = new SafeList<float>(count);
			hardSkinDamageReduce = new SafeList<float>(count);
			// One pass per band writes element i of each JSON array into slot i of its list. This
			// keeps every list aligned with the thresholds.
			for (int i = 0; i < count; i++)
			{
				// Thresholds are read as ints. Every later lookup compares hardLevel against them.
				bossLevelHardlevel[i] = json["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
				bossHpMaxValues[i] = json["BOSS_HP_MAX_VALUES"][i].AsFloat;
				nearFireAttackValue[i] = json["NEAR_FIRE_ATTACK_VALUE"][i].AsFloat;
				skillClaw1Cd[i] = json["SKILL_CLAW1_CD"][i].AsFloat;
				skillClaw1StartCd[i] = json["SKILL_CLAW1_START_CD"][i].AsFloat;
				skillClaw2Cd[i] = json["SKILL_CLAW2_CD"][i].AsFloat;
				skillClaw2StartCd[i] = json["SKILL_CLAW2_START_CD"][i].AsFloat;
				skillStoneCd[i] = json["SKILL_STONE_CD"][i].AsFloat;
				skillStoneStartCd[i] = json["SKILL_STONE_START_CD"][i].AsFloat;
				skillFireShockCd[i] = json["SKILL_FIRE_SHOCK_CD"][i].AsFloat;
				skillFireShockStartCd[i] = json["SKILL_FIRE_SHOCK_START_CD"][i].AsFloat;
				skillFireBallCd[i] = json["SKILL_FIRE_BALL_CD"][i].AsFloat;
				skillFireBallStartCd[i] = json["SKILL_FIRE_BALL_START_CD"][i].AsFloat;
				skillFlameCd[i] = json["SKILL_FLAME_CD"][i].AsFloat;
				skillFlameStartCd[i] = json["SKILL_FLAME_START_CD"][i].AsFloat;
				clawAttackValue[i] = json["CLAW_ATTACK_VALUE"][i].AsFloat;
				clawAttackRange[i] = json["CLAW_ATTACK_RANGE"][i].AsFloat;
				clawRetreatDistance[i] = json["CLAW_RETREAT_DISTANCE"][i].AsFloat;
				fireBallAttackValue[i] = json["FIRE_BALL_ATTACK_VALUE"][i].AsFloat;
				fireBallMaxHpAttackRatio[i] = json["FIRE_BALL_MAX_HP_ATTACK_RATIO"][i].AsFloat;
				fireBallSpeed[i] = json["FIRE_BALL_SPEED"][i].AsFloat;
				fireBallAttackRange[i] = json["FIRE_BALL_ATTACK_RANGE"][i].AsFloat;
				fireBallTime[i] = json["FIRE_BALL_TIME"][i].AsFloat;
				fireBlastAttackValue[i] = json["FIRE_BLAST_ATTACK_VALUE"][i].AsFloat;
				fireBlastAttackRange[i] = json["FIRE_BLAST_ATTACK_RANGE"][i].AsFloat;
				fireBlastRetreatDistance[i] = json["FIRE_BLAST_RETREAT_DISTANCE"][i].AsFloat;
				stoneExistTime[i] = json["STONE_EXIST_TIME"][i].AsFloat;
				stoneAttackValue[i] = json["STONE_ATTACK_VALUE"][i].AsFloat;
				stoneMaxHp[i] = json["STONE_MAX_HP"][i].AsFloat;
				stoneCurrentHpAttackRatio[i] = json["STONE_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
				stoneRetreatDistance[i] = json["STONE_RETREAT_DISTANCE"][i].AsFloat;
				stoneBeHitIntervalTime[i] = json["STONE_BE_HIT_INTERVAL_TIME"][i].AsFloat;
				pullTime[i] = json["PULL_TIME"][i].AsFloat;
				minPullScale[i] = json["MIN_PULL_SCALE"][i].AsFloat;
				maxPullScale[i] = json["MAX_PULL_SCALE"][i].AsFloat;
				firePillarAttackValue[i] = json["FIRE_PILLAR_ATTACK_VALUE"][i].AsFloat;
				firePillarRetreatDistance[i] = json["FIRE_PILLAR_RETREAT_DISTANCE"][i].AsFloat;
				firePillarMaxAngle[i] = json["FIRE_PILLAR_MAX_ANGLE"][i].AsFloat;
				firePillarAngleSpeed[i] = json["FIRE_PILLAR_ANGLE_SPEED"][i].AsFloat;
				firePillarCurrentHpAttackRatio[i] = json["FIRE_PILLAR_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
				firePillarCenterPower[i] = json["FIRE_PILLAR_CENTER_POWER"][i].AsFloat;
				hardSkinDamageReduce[i] = json["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
			}
		}

		/// <summary>
		/// Like every table getter below, this method turns hardLevel into a band index through
		/// GetHardLevelIndex and returns that band's entry. Before LoadFromJSON has run, the scan
		/// reads a null list and throws a NullReferenceException.
		/// </summary>
		public static float GetBossHpMaxValue(int hardLevel)
		{
			return bossHpMaxValues[GetHardLevelIndex(hardLevel)];
		}

		public static float GetNearFireAttackValue(int hardLevel)
		{
			return nearFireAttackValue[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// Each skill has a pair of values: the Cd list and a separate StartCd list. Both are read
		/// with the same band index.
		/// </summary>
		public static float GetSkillClaw1Cd(int hardLevel)
		{
			return skillClaw1Cd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillClaw1StartCd(int hardLevel)
		{
			return skillClaw1StartCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillClaw2Cd(int hardLevel)
		{
			return skillClaw2Cd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillClaw2StartCd(int hardLevel)
		{
			return skillClaw2StartCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillStoneCd(int hardLevel)
		{
			return skillStoneCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillStoneStartCd(int hardLevel)
		{
			return skillStoneStartCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFireShockCd(int hardLevel)
		{
			return skillFireShockCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFireShockStartCd(int hardLevel)
		{
			return skillFireShockStartCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFireBallCd(int hardLevel)
		{
			return skillFireBallCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFireBallStartCd(int hardLevel)
		{
			return skillFireBallStartCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFlameCd(int hardLevel)
		{
			return skillFlameCd[GetHardLevelIndex(hardLevel)];
		}

		public static float GetSkillFlameStartCd(int hardLevel)
		{
			return skillFlameStartCd[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// If GetHardLevelIndex returns 1, this reads clawAttackValue[1], which came from element 1
		/// of CLAW_ATTACK_VALUE.
		/// </summary>
		public static float GetClawAttackValue(int hardLevel)
		{
			return clawAttackValue[GetHardLevelIndex(hardLevel)];
		}

		public static float GetClawAttackRange(int hardLevel)
		{
			return clawAttackRange[GetHardLevelIndex(hardLevel)];
		}

		public static float GetClawRetreatDistance(int hardLevel)
		{
			return clawRetreatDistance[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBallAttackValue(int hardLevel)
		{
			return fireBallAttackValue[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBallMaxHpAttackRatio(int hardLevel)
		{
			return fireBallMaxHpAttackRatio[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBallSpeed(int hardLevel)
		{
			return fireBallSpeed[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBallAttackRange(int hardLevel)
		{
			return fireBallAttackRange[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBallTime(int hardLevel)
		{
			return fireBallTime[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBlastAttackValue(int hardLevel)
		{
			return fireBlastAttackValue[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBlastAttackRange(int hardLevel)
		{
			return fireBlastAttackRange[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFireBlastRetreatDistance(int hardLevel)
		{
			return fireBlastRetreatDistance[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// The stone getters from here down read the stone lists. Because they all use the same
		/// band index, one hardLevel always yields values from a single band.
		/// </summary>
		public static float GetStoneExistTime(int hardLevel)
		{
			return stoneExistTime[GetHardLevelIndex(hardLevel)];
		}

		public static float GetStoneAttackValue(int hardLevel)
		{
			return stoneAttackValue[GetHardLevelIndex(hardLevel)];
		}

		public static float GetStoneMaxHp(int hardLevel)
		{
			return stoneMaxHp[GetHardLevelIndex(hardLevel)];
		}

		public static float GetStoneCurrentHpAttackRatio(int hardLevel)
		{
			return stoneCurrentHpAttackRatio[GetHardLevelIndex(hardLevel)];
		}

		public static float GetStoneRetreatDistance(int hardLevel)
		{
			return stoneRetreatDistance[GetHardLevelIndex(hardLevel)];
		}

		public static float GetStoneBeHitIntervalTime(int hardLevel)
		{
			return stoneBeHitIntervalTime[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// The pull time and the min and max pull scales come from the same band index, so all
		/// three describe one band.
		/// </summary>
		public static float GetPullTime(int hardLevel)
		{
			return pullTime[GetHardLevelIndex(hardLevel)];
		}

		public static float GetMinPullScale(int hardLevel)
		{
			return minPullScale[GetHardLevelIndex(hardLevel)];
		}

		public static float GetMaxPullScale(int hardLevel)
		{
			return maxPullScale[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// The fire pillar getters follow the same single-lookup pattern. Each call rescans the
		/// thresholds instead of caching the band.
		/// </summary>
		public static float GetFirePillarAttackValue(int hardLevel)
		{
			return firePillarAttackValue[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFirePillarRetreatDistance(int hardLevel)
		{
			return firePillarRetreatDistance[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFirePillarMaxAngle(int hardLevel)
		{
			return firePillarMaxAngle[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFirePillarAngleSpeed(int hardLevel)
		{
			return firePillarAngleSpeed[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFirePillarCurrentHpAttackRatio(int hardLevel)
		{
			return firePillarCurrentHpAttackRatio[GetHardLevelIndex(hardLevel)];
		}

		public static float GetFirePillarCenterPower(int hardLevel)
		{
			return firePillarCenterPower[GetHardLevelIndex(hardLevel)];
		}

		public static float GetHardSkinDamageReduce(int hardLevel)
		{
			return hardSkinDamageReduce[GetHardLevelIndex(hardLevel)];
		}

		/// <summary>
		/// Returns the first index whose threshold is at least hardLevel, or else the last index.
		/// With thresholds [1, 3, 5]: hardLevel 0 or 1 gives 0, 2 gives 1, 5 gives 2, and 9 falls
		/// through to 2. The first match wins, so thresholds must ascend for each band to cover one
		/// contiguous range of levels.
		/// </summary>
		public static int GetHardLevelIndex(int hardLevel)
		{
			for (int i = 0; i < bossLevelHardlevel.length; i++)
			{
				// Uses <=, so a level equal to a threshold belongs to that threshold's band, not
				// the next one.
				if (hardLevel <= bossLevelHardlevel[i])
				{
					return i;
				}
			}
			// Levels above every threshold clamp to the last band. With zero bands this returns
			// -1.
			return bossLevelHardlevel.length - 1;
		}

	    // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// This block holds literal arrays that do not depend on LoadFromJSON. Each X array holds a
        /// single 1 and each Y array a single 0. Each Vector2 array lists the unit-square corners
        /// (0,0), (1,0), (0,1), (1,1).
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly int[] FaceClose1 = new int[] { 0 };
        public static readonly int[] FaceClose2 = new int[] { 0 };
        /// <summary>
        /// Both face materials hold the same unit-square corners as DieFaceFrames.
        /// </summary>
        public static readonly Vector2[] FaceMaterial1 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] FaceMaterial2 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceOpen1 = new float[] { 1f };
        public static readonly float[] FaceOpen2 = new float[] { 1f };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// These getters ignore their argument and return a literal. Unlike the table getters, they
        /// need no LoadFromJSON call and give the same value for every level.
        /// </summary>
        public static float GetAttack(int level) => 10f;
        public static float GetAttackCD1(int level) => 10f;
        public static float GetAttackCD2(int level) => 10f;
        public static float GetAttackCD3(int level) => 10f;
        public static float GetAttackCD4(int level) => 10f;
        public static float GetAttackCD5(int level) => 10f;
        public static float GetAttackCD6(int level) => 10f;
        /// <summary>
        /// Every priority returns 10, the same as each cooldown above, so no slot or level differs
        /// from another.
        /// </summary>
        public static float GetAttackCDPriority1(int level) => 10f;
        public static float GetAttackCDPriority2(int level) => 10f;
        public static float GetAttackCDPriority3(int level) => 10f;
        public static float GetAttackCDPriority4(int level) => 10f;
        public static float GetAttackCDPriority5(int level) => 10f;
        public static float GetAttackCDPriority6(int level) => 10f;
        /// <summary>
        /// In the knock and gravity getters down to the killer group, the attack getters return 10,
        /// GetClawKnockForwardSpeed returns 100, and the rest return 1.
        /// </summary>
        public static float GetClawHandledKnockUpGravity(int level) => 1f;
        public static float GetClawKnockBackTime(int level) => 1f;
        public static float GetClawKnockForwardSpeed(int level) => 100f;
        public static float GetClawKnockForwardTime(int level) => 1f;
        public static float GetClawKnockUpForce(int level) => 1f;
        public static float GetClawKnockUpGravity(int level) => 1f;
        public static float GetDefense(int level) => 1f;
        public static float GetEarthAtk(int level) => 10f;
        public static float GetEarthKnock(int level) => 1f;
        public static float GetEarthKnockUpForce(int level) => 1f;
        public static float GetEarthKnockUpGravity(int level) => 1f;
        public static float GetExtraBuffID(int level) => 1f;
        public static float GetFireBallAtk(int level) => 10f;
        public static float GetFireBallHandledUpGravity(int level) => 1f;
        public static float GetFireBallKnock(int level) => 1f;
        public static float GetFireBallKnockUpForce(int level) => 1f;
        public static float GetFireBallKnockUpGravity(int level) => 1f;
        /// <summary>
        /// Returns 100 for any value of p0.
        /// </summary>
        public static float GetHpRatioThresholdForHalfView(int p0) => 100f;
        public static float GetInternalClawAtk(int level) => 10f;
        public static float GetInternalClawHandledUpGravity(int level) => 1f;
        public static float GetInternalClawKnock(int level) => 1f;
        public static float GetInternalClawKnockUpForce(int level) => 1f;
        public static float GetInternalClawKnockUpGravity(int level) => 1f;
        public static float GetKillerAtk(int level) => 10f;
        public static float GetKillerHandledUpGravity(int level) => 1f;
        public static float GetKillerKnock(int level) => 1f;
        public static float GetKillerKnockUpForce(int level) => 1f;
        public static float GetKillerKnockUpGravity(int level) => 1f;
        /// <summary>
        /// The idle arrays follow the face arrays' pattern: unit-square corners, a single 1 and a
        /// single 0.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
	}
}
