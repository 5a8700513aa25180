/*
 * Holds per-hard-level tuning values for a smaller set of claw, fire shock, fire ball and fire
 * blast settings, as static lists. LoadFromJSON gives every list a length of NUM_BOSS_LEVELS plus
 * one and copies element i of each named JSON array into slot i. Each table getter turns hardLevel
 * into a band index through GetHardLevelIndex, then reads that index from one list. The lists are
 * null until LoadFromJSON runs. The getters after the table getters return fixed literals whatever
 * their argument.
 */
using SimpleJSON;

namespace QuavaVan
{
	/// <summary>
	/// As a static class it cannot be instantiated. Its only state is the shared static lists.
	/// </summary>
	public static class NPC_370_Fox1_Data
	{
		/// <summary>
		/// These constants are copied into calling assemblies at compile time, so changing one
		/// needs every reader rebuilt.
		/// </summary>
		public const float BASE_BEVELLED_FIRE_RANGE = 0.8f;
		public const int MAX_SKIN_MATTERIAL_SIZE = 4;
		public const int MAX_CLAW1_EFFECT_ID = 5;
		public const int MAX_HIT_DOODAD_ID = 7;
		public const int MAX_HIT_SOUND = 8;
		/// <summary>
		/// Holds the band thresholds that GetHardLevelIndex scans. Their positions line up with the
		/// slots of every list below.
		/// </summary>
		public static SafeList<int> bossLevelHardlevel;
		public static SafeList<float> bossHpMaxValues;
		public static SafeList<float> nearFireAttackValue;
		public static SafeList<float> skillClaw1Cd;
		public static SafeList<float> skillClaw1StartCd;
		public static SafeList<float> skillClaw2Cd;
		public static SafeList<float> skillClaw2StartCd;
		public static SafeList<float> skillFireShockCd;
		public static SafeList<float> skillFireShockStartCd;
		public static SafeList<float> skillFireBallCd;
		public static SafeList<float> skillFireBallStartCd;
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

		/// <summary>
		/// Reads the same JSON key names as the matching lists in NPC_370_Fox0_Data, so one node
		/// with those keys can load both tables, with this one reading only its subset. A second
		/// call replaces every list.
		/// </summary>
		public static void LoadFromJSON(JSONNode json)
		{
			// NUM_BOSS_LEVELS 3 gives four slots, and the loop reads elements 0 to 3 of each
			// array.
			int count = json["NUM_BOSS_LEVELS"].AsInt + 1;
			bossLevelHardlevel = new SafeList<int>(count);
			bossHpMaxValues = new SafeList<float>(count);
			nearFireAttackValue = new SafeList<float>(count);
			skillClaw1Cd = new SafeList<float>(count);
			skillClaw1StartCd = new SafeList<float>(count);
			skillClaw2Cd = new SafeList<float>(count);
			skillClaw2StartCd = new SafeList<float>(count);
			skillFireShockCd = new SafeList<float>(count);
			skillFireShockStartCd = new SafeList<float>(count);
			skillFireBallCd = new SafeList<float>(count);
			skillFireBallStartCd = new SafeList<float>(count);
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
			// Fills index i of all lists in one pass, keeping them aligned with the thresholds.
			for (int i = 0; i < count; i++)
			{
				bossLevelHardlevel[i] = json["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
				bossHpMaxValues[i] = json["BOSS_HP_MAX_VALUES"][i].AsFloat;
				nearFireAttackValue[i] = json["NEAR_FIRE_ATTACK_VALUE"][i].AsFloat;
				skillClaw1Cd[i] = json["SKILL_CLAW1_CD"][i].AsFloat;
				skillClaw1StartCd[i] = json["SKILL_CLAW1_START_CD"][i].AsFloat;
				skillClaw2Cd[i] = json["SKILL_CLAW2_CD"][i].AsFloat;
				skillClaw2StartCd[i] = json["SKILL_CLAW2_START_CD"][i].AsFloat;
				skillFireShockCd[i] = json["SKILL_FIRE_SHOCK_CD"][i].AsFloat;
				skillFireShockStartCd[i] = json["SKILL_FIRE_SHOCK_START_CD"][i].AsFloat;
				skillFireBallCd[i] = json["SKILL_FIRE_BALL_CD"][i].AsFloat;
				skillFireBallStartCd[i] = json["SKILL_FIRE_BALL_START_CD"][i].AsFloat;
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
			}
		}

		/// <summary>
		/// Throws a NullReferenceException if called before LoadFromJSON, because GetHardLevelIndex
		/// reads the still-null threshold list. Every getter below has the same dependency.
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
		/// Cooldown values come in pairs, Cd and StartCd, both taken from the same band index.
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
		/// Returns the first index whose threshold is at least hardLevel. With thresholds [2, 4],
		/// hardLevel 3 gives 1, and 6 clamps to 1, the last index. An empty threshold list returns
		/// -1. Thresholds must ascend for the bands to be contiguous.
		/// </summary>
		public static int GetHardLevelIndex(int hardLevel)
		{
			for (int i = 0; i < bossLevelHardlevel.Length; i++)
			{
				if (hardLevel <= bossLevelHardlevel[i])
				{
					return i;
				}
			}
			return bossLevelHardlevel.Length - 1;
		}

	    // Members the callers read that the table lacked.
        public static float GetAttack(int id) => 10f;
        /// <summary>
        /// From here on the getters ignore their argument. GetAttack, GetAttackType,
        /// GetDamageParameter, GetDoubleDamageTime, GetEnrageDamage and GetFireBallDamage return
        /// 10. The cooldown and MP cost getters return 1.
        /// </summary>
        public static float GetAttackType(int id) => 10f;
        public static float GetClawCD(int id) => 1f;
        public static float GetClawEnrageCD(int id) => 1f;
        public static float GetClawEnrageMpCost(int id) => 1f;
        public static float GetClawMpCost(int id) => 1f;
        public static float GetDamageParameter(int id) => 10f;
        public static float GetDoubleDamageTime(int id) => 10f;
        public static float GetEnrageDamage(int id) => 10f;
        public static float GetFireBallDamage(int id) => 10f;
        public static float GetFireShockCD(int id) => 1f;
        public static float GetFireShockMpCost(int id) => 1f;
        /// <summary>
        /// Returns 100 for any value of p0, the same as the method with this name in
        /// NPC_370_Fox0_Data.
        /// </summary>
        public static float GetHpRatioThresholdForHalfView(int p0) => 100f;
        public static float GetProjectileDelay(int id) => 1f;
        /// <summary>
        /// GetProjectileSpeed and the shock wave radius and width return 100. GetProjectileDelay,
        /// GetShockWaveOffset and GetStartScale return 1.
        /// </summary>
        public static float GetProjectileSpeed(int id) => 100f;
        public static float GetPunchCD(int id) => 1f;
        public static float GetPunchMpCost(int id) => 1f;
        public static float GetShockWaveOffset(int id) => 1f;
        public static float GetShockWaveRadius(int id) => 100f;
        public static float GetShockWaveWidth(int id) => 100f;
        public static float GetStartScale(int id) => 1f;
	}
}
