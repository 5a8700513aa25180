/*
 * Holds per-difficulty boss tuning tables and a set of earth-burst position patterns, all in
 * static fields filled from SimpleJSON nodes. InitBossData reads NUM_BOSS_LEVELS and fills every
 * table with one entry per level index from parallel JSON arrays. InitEarthBurstInfo separately
 * turns a nested JSON array into lists of EarthBurstIterateInfo. Each Get method maps a difficulty
 * level to a table index through GetLevelIndex, which scans the BOSS_LEVEL_HARDLEVEL thresholds,
 * and returns the entry at that index. InitBossData must run before any getter, because the tables
 * stay null until it assigns them.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Every member is static, so the tables are shared state for the whole process. A second
	/// InitBossData call replaces every list and discards the values loaded earlier.
	/// </summary>
	public class NPC_370_Fox2_Data
    {
        public const float FloatSetting1 = 0.8f;
        public const int IntSetting1 = 4;
        public const int IntSetting2 = 5;
        public const int IntSetting3 = 6;
        public const int IntSetting4 = 7;
        public const int IntSetting5 = 8;
        public const int IntSetting6 = 9;
        public const int IntSetting7 = 10;
        public const int IntSetting8 = 11;
        //earth burst pos
        public static List<EarthBurstIterateInfo>[] earthBurstIterateInfos;
		//bossData
		public static SafeList<int> bossLevelHardLevels;
        /// <summary>
        /// These are parallel tables. After InitBossData each holds NUM_BOSS_LEVELS + 1 entries,
        /// and entry i of every list belongs to the same level index, the one GetLevelIndex picks
        /// by comparing a difficulty level with bossLevelHardLevels. Cd and StartCd pairs such as
        /// skillClaw1Cds and skillClaw1StartCds come from separate JSON keys, so each can be set
        /// per level on its own.
        /// </summary>
        public static SafeList<float> bossHpMaxValues, nearFireAttackValues, skillClaw1Cds, skillClaw1StartCds, skillClaw2Cds, skillClaw2StartCds, skillStoneCds, skillStoneStartCds, skillFireShockCds, skillFireShockStartCds, skillFireBallCds, skillFireBallStartCds, skillFlameCds, skillFlameStartCds, skillEarthBurstCds, skillEarthBurstStartCds, skillSealCds, skillSealStartCds, clawAttackValues, clawAttackRanges, clawRetreatDistances, fireBallAttackValues, fireBallMaxHpAttackRatios, fireBallSpeeds, fireBallAttackRanges, fireBallTimes, fireBlastAttackValues, fireBlastAttackRanges, fireBlastRetreatDistances, stoneExistTimes, stoneAttackValues, stoneMaxHps, stoneCurrentHpAttackRatios, stoneRetreatDistances, stoneBeHitIntervalTimes, pullTimes, minPullScales, maxPullScales, firePillarAttackValues, firePillarRetreatDistances, firePillarMaxAngles, firePillarAngleSpeeds, firePillarCurrentHpAttackRatios, firePillarCenterPowers, earthBurstAttackValues, earthBurstAttackRanges, earthBurstRetreatDistances, sealMinRadiuses, sealMaxRadiuses, sealShrinkSpeeds, imprisonTimes, hardSkinDamageReduces;

        /// <summary>
        /// Builds one list per element of earthBurstInfo, keeping JSON order, so
        /// earthBurstIterateInfos[i] mirrors earthBurstInfo[i]. An empty node yields a zero-length
        /// array. This runs independently of InitBossData, and its result is not indexed by
        /// difficulty level.
        /// </summary>
        public static void InitEarthBurstInfo(JSONNode earthBurstInfo)
        {
            // The array is reallocated on each call, so earlier patterns are dropped rather than
            // merged.
            earthBurstIterateInfos = new List<EarthBurstIterateInfo>[earthBurstInfo.Count];
            for (int i = 0; i < earthBurstInfo.Count; i++)
            {
                earthBurstIterateInfos[i] = new List<EarthBurstIterateInfo>();
                // Each entry of the element's typeInfo array becomes one EarthBurstIterateInfo,
                // appended in the order it appears in the JSON.
                for (int j = 0; j < earthBurstInfo[i]["typeInfo"].Count; j++)
                {
                    EarthBurstIterateInfo info = new EarthBurstIterateInfo();
                    // startTime goes to the float overload of omm and burstWaitTime to omn. The
                    // positions list built below goes to the List<Vector3> overload of omm, so one
                    // object receives three separate calls.
                    info.omm(earthBurstInfo[i]["typeInfo"][j]["startTime"].AsFloat);
                    info.omn(earthBurstInfo[i]["typeInfo"][j]["burstWaitTime"].AsFloat);
                    List<Vector3> posList = new List<Vector3>();
                    // A typeInfo entry with no positions still produces an EarthBurstIterateInfo,
                    // just with an empty list.
                    for (int k = 0; k < earthBurstInfo[i]["typeInfo"][j]["positions"].Count; k++)
                    {
                        // Only x and z are read, and y is fixed at 0, so every position lies on
                        // Unity's horizontal plane. For example, an entry with x 2 and z -1.5
                        // becomes (2, 0, -1.5).
                        posList.Add(new Vector3(earthBurstInfo[i]["typeInfo"][j]["positions"][k]["x"].AsFloat, 0f, earthBurstInfo[i]["typeInfo"][j]["positions"][k]["z"].AsFloat));
                    }
                    // The list is handed over only after all positions have been added, so the
                    // object receives the complete set in one call.
                    info.omm(posList);
                    earthBurstIterateInfos[i].Add(info);
                }
            }
        }

        /// <summary>
        /// Allocates every table with NUM_BOSS_LEVELS + 1 slots, then copies element i of each JSON
        /// array into slot i. With NUM_BOSS_LEVELS = 3, every key must supply entries 0 to 3. All
        /// tables are reallocated before any is filled, so a later call fully replaces the previous
        /// data.
        /// </summary>
        public static void InitBossData(JSONNode bossData)
        {
            // The + 1 makes the count inclusive: level indices run from 0 up to and including
            // NUM_BOSS_LEVELS.
            int length = bossData["NUM_BOSS_LEVELS"].AsInt + 1;
            // The threshold table is allocated with the same length as every value table, which is
            // what lets a GetLevelIndex result index any of them.
            bossLevelHardLevels = new SafeList<int>(length);
            bossHpMaxValues = new SafeList<float>(length);
            nearFireAttackValues = new SafeList<float>(length);
            skillClaw1Cds = new SafeList<float>(length);
            skillClaw1StartCds = new SafeList<float>(length);
            skillClaw2Cds = new SafeList<float>(length);
            skillClaw2StartCds = new SafeList<float>(length);
            skillStoneCds = new SafeList<float>(length);
            skillStoneStartCds = new SafeList<float>(length);
            skillFireShockCds = new SafeList<float>(length);
            skillFireShockStartCds = new SafeList<float>(length);
            skillFireBallCds = new SafeList<float>(length);
            skillFireBallStartCds = new SafeList<float>(length);
            skillFlameCds = new SafeList<float>(length);
            skillFlameStartCds = new SafeList<float>(length);
            skillEarthBurstCds = new SafeList<float>(length);
            skillEarthBurstStartCds = new SafeList<float>(length);
            skillSealCds = new SafeList<float>(length);
            skillSealStartCds = new SafeList<float>(length);
            clawAttackValues = new SafeList<float>(length);
            clawAttackRanges = new SafeList<float>(length);
            clawRetreatDistances = new SafeList<float>(length);
            fireBallAttackValues = new SafeList<float>(length);
            fireBallMaxHpAttackRatios = new SafeList<float>(length);
            fireBallSpeeds = new SafeList<float>(length);
            fireBallAttackRanges = new SafeList<float>(length);
            fireBallTimes = new SafeList<float>(length);
            fireBlastAttackValues = new SafeList<float>(length);
            fireBlastAttackRanges = new SafeList<float>(length);
            fireBlastRetreatDistances = new SafeList<float>(length);
            stoneExistTimes = new SafeList<float>(length);
            stoneAttackValues = new SafeList<float>(length);
            stoneMaxHps = new SafeList<float>(length);
            stoneCurrentHpAttackRatios = new SafeList<float>(length);
            stoneRetreatDistances = new SafeList<float>(length);
            stoneBeHitIntervalTimes = new SafeList<float>(length);
            pullTimes = new SafeList<float>(length);
            minPullScales = new SafeList<float>(length);
            maxPullScales = new SafeList<float>(length);
            firePillarAttackValues = new SafeList<float>(length);
            firePillarRetreatDistances = new SafeList<float>(length);
            firePillarMaxAngles = new SafeList<float>(length);
            firePillarAngleSpeeds = new SafeList<float>(length);
            firePillarCurrentHpAttackRatios = new SafeList<float>(length);
            firePillarCenterPowers = new SafeList<float>(length);
            earthBurstAttackValues = new SafeList<float>(length);
            earthBurstAttackRanges = new SafeList<float>(length);
            earthBurstRetreatDistances = new SafeList<float>(length);
            sealMinRadiuses = new SafeList<float>(length);
            sealMaxRadiuses = new SafeList<float>(length);
            sealShrinkSpeeds = new SafeList<float>(length);
            imprisonTimes = new SafeList<float>(length);
            hardSkinDamageReduces = new SafeList<float>(length);
            // A single pass writes the same index in all tables, which keeps the rows aligned.
            // Every key is read as a JSON array indexed by level.
            for (int i = 0;i < length;i++)
			{
				// These thresholds drive GetLevelIndex for every getter. The scan returns the
				// first threshold that is not below the requested level, so the values should
				// ascend. Otherwise a later, smaller threshold is never chosen.
				bossLevelHardLevels[i] = bossData["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
				// From here on each line follows one pattern: JSON key, element i, AsFloat, and
				// the matching table slot. A new table needs a field, an allocation above, a line
				// here and a getter.
				bossHpMaxValues[i] = bossData["BOSS_HP_MAX_VALUES"][i].AsFloat;
                nearFireAttackValues[i] = bossData["NEAR_FIRE_ATTACK_VALUE"][i].AsFloat;
                skillClaw1Cds[i] = bossData["SKILL_CLAW1_CD"][i].AsFloat;
                skillClaw1StartCds[i] = bossData["SKILL_CLAW1_START_CD"][i].AsFloat;
                skillClaw2Cds[i] = bossData["SKILL_CLAW2_CD"][i].AsFloat;
                skillClaw2StartCds[i] = bossData["SKILL_CLAW2_START_CD"][i].AsFloat;
                skillStoneCds[i] = bossData["SKILL_STONE_CD"][i].AsFloat;
                skillStoneStartCds[i] = bossData["SKILL_STONE_START_CD"][i].AsFloat;
                skillFireShockCds[i] = bossData["SKILL_FIRE_SHOCK_CD"][i].AsFloat;
                skillFireShockStartCds[i] = bossData["SKILL_FIRE_SHOCK_START_CD"][i].AsFloat;
                skillFireBallCds[i] = bossData["SKILL_FIRE_BALL_CD"][i].AsFloat;
                skillFireBallStartCds[i] = bossData["SKILL_FIRE_BALL_START_CD"][i].AsFloat;
                skillFlameCds[i] = bossData["SKILL_FLAME_CD"][i].AsFloat;
                skillFlameStartCds[i] = bossData["SKILL_FLAME_START_CD"][i].AsFloat;
                skillEarthBurstCds[i] = bossData["SKILL_EARTH_BURST_CD"][i].AsFloat;
                skillEarthBurstStartCds[i] = bossData["SKILL_EARTH_BURST_START_CD"][i].AsFloat;
                skillSealCds[i] = bossData["SKILL_SEAL_CD"][i].AsFloat;
                skillSealStartCds[i] = bossData["SKILL_SEAL_START_CD"][i].AsFloat;
                clawAttackValues[i] = bossData["CLAW_ATTACK_VALUE"][i].AsFloat;
                clawAttackRanges[i] = bossData["CLAW_ATTACK_RANGE"][i].AsFloat;
                clawRetreatDistances[i] = bossData["CLAW_RETREAT_DISTANCE"][i].AsFloat;
                fireBallAttackValues[i] = bossData["FIRE_BALL_ATTACK_VALUE"][i].AsFloat;
                // This ratio is stored alongside FIRE_BALL_ATTACK_VALUE as a separate per-level
                // number. Nothing in this class combines the two.
                fireBallMaxHpAttackRatios[i] = bossData["FIRE_BALL_MAX_HP_ATTACK_RATIO"][i].AsFloat;
                fireBallSpeeds[i] = bossData["FIRE_BALL_SPEED"][i].AsFloat;
                fireBallAttackRanges[i] = bossData["FIRE_BALL_ATTACK_RANGE"][i].AsFloat;
                fireBallTimes[i] = bossData["FIRE_BALL_TIME"][i].AsFloat;
                fireBlastAttackValues[i] = bossData["FIRE_BLAST_ATTACK_VALUE"][i].AsFloat;
                fireBlastAttackRanges[i] = bossData["FIRE_BLAST_ATTACK_RANGE"][i].AsFloat;
                fireBlastRetreatDistances[i] = bossData["FIRE_BLAST_RETREAT_DISTANCE"][i].AsFloat;
                stoneExistTimes[i] = bossData["STONE_EXIST_TIME"][i].AsFloat;
                stoneAttackValues[i] = bossData["STONE_ATTACK_VALUE"][i].AsFloat;
                stoneMaxHps[i] = bossData["STONE_MAX_HP"][i].AsFloat;
                stoneCurrentHpAttackRatios[i] = bossData["STONE_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
                stoneRetreatDistances[i] = bossData["STONE_RETREAT_DISTANCE"][i].AsFloat;
                stoneBeHitIntervalTimes[i] = bossData["STONE_BE_HIT_INTERVAL_TIME"][i].AsFloat;
                pullTimes[i] = bossData["PULL_TIME"][i].AsFloat;
                minPullScales[i] = bossData["MIN_PULL_SCALE"][i].AsFloat;
                maxPullScales[i] = bossData["MAX_PULL_SCALE"][i].AsFloat;
                firePillarAttackValues[i] = bossData["FIRE_PILLAR_ATTACK_VALUE"][i].AsFloat;
                firePillarRetreatDistances[i] = bossData["FIRE_PILLAR_RETREAT_DISTANCE"][i].AsFloat;
                firePillarMaxAngles[i] = bossData["FIRE_PILLAR_MAX_ANGLE"][i].AsFloat;
                firePillarAngleSpeeds[i] = bossData["FIRE_PILLAR_ANGLE_SPEED"][i].AsFloat;
                firePillarCurrentHpAttackRatios[i] = bossData["FIRE_PILLAR_CURRENT_HP_ATTACK_RATIO"][i].AsFloat;
                firePillarCenterPowers[i] = bossData["FIRE_PILLAR_CENTER_POWER"][i].AsFloat;
                earthBurstAttackValues[i] = bossData["EARTH_BURST_ATTACK_VALUE"][i].AsFloat;
                earthBurstAttackRanges[i] = bossData["EARTH_BURST_ATTACK_RANGE"][i].AsFloat;
                earthBurstRetreatDistances[i] = bossData["EARTH_BURST_RETREAT_DISTANCE"][i].AsFloat;
                sealMinRadiuses[i] = bossData["SEAL_MIN_RADIUS"][i].AsFloat;
                sealMaxRadiuses[i] = bossData["SEAL_MAX_RADIUS"][i].AsFloat;
                sealShrinkSpeeds[i] = bossData["SEAL_SHRINK_SPEED"][i].AsFloat;
                imprisonTimes[i] = bossData["IMPRISON_TIME"][i].AsFloat;
                hardSkinDamageReduces[i] = bossData["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
            }
        }

        /// <summary>
        /// Example: with bossLevelHardLevels [10, 20, 30], difficulty 15 maps to index 1 and
        /// returns bossHpMaxValues[1]. Difficulty 40 passes every threshold and falls back to index
        /// 2.
        /// </summary>
        public static float GetBossHpMaxValue(int difficultyLevel)
        {
            return bossHpMaxValues[GetLevelIndex(difficultyLevel)];
        }

        public static float GetNearFireAttackValue(int difficultyLevel)
        {
            return nearFireAttackValues[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Returns the repeating value from SKILL_CLAW1_CD. The separate SKILL_CLAW1_START_CD value
        /// comes from GetSkillClaw1StartCd.
        /// </summary>
        public static float GetSkillClaw1Cd(int difficultyLevel)
        {
            return skillClaw1Cds[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Shares the level index with GetSkillClaw1Cd, so for any difficulty level both values
        /// come from the same row.
        /// </summary>
        public static float GetSkillClaw1StartCd(int difficultyLevel)
        {
            return skillClaw1StartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillClaw2Cd(int difficultyLevel)
        {
            return skillClaw2Cds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillClaw2StartCd(int difficultyLevel)
        {
            return skillClaw2StartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillStoneCd(int difficultyLevel)
        {
            return skillStoneCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillStoneStartCd(int difficultyLevel)
        {
            return skillStoneStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFireShockCd(int difficultyLevel)
        {
            return skillFireShockCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFireShockStartCd(int difficultyLevel)
        {
            return skillFireShockStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFireBallCd(int difficultyLevel)
        {
            return skillFireBallCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFireBallStartCd(int difficultyLevel)
        {
            return skillFireBallStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFlameCd(int difficultyLevel)
        {
            return skillFlameCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillFlameStartCd(int difficultyLevel)
        {
            return skillFlameStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillEarthBurstCd(int difficultyLevel)
        {
            return skillEarthBurstCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillEarthBurstStartCd(int difficultyLevel)
        {
            return skillEarthBurstStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillSealCd(int difficultyLevel)
        {
            return skillSealCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSkillSealStartCd(int difficultyLevel)
        {
            return skillSealStartCds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetClawAttackValue(int difficultyLevel)
        {
            return clawAttackValues[GetLevelIndex(difficultyLevel)];
        }

        public static float GetClawAttackRange(int difficultyLevel)
        {
            return clawAttackRanges[GetLevelIndex(difficultyLevel)];
        }

        public static float GetClawRetreatDistance(int difficultyLevel)
        {
            return clawRetreatDistances[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBallAttackValue(int difficultyLevel)
        {
            return fireBallAttackValues[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Reads FIRE_BALL_MAX_HP_ATTACK_RATIO exactly as stored. No scaling or clamping happens
        /// here.
        /// </summary>
        public static float GetFireBallMaxHpAttackRatio(int difficultyLevel)
        {
            return fireBallMaxHpAttackRatios[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBallSpeed(int difficultyLevel)
        {
            return fireBallSpeeds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBallAttackRange(int difficultyLevel)
        {
            return fireBallAttackRanges[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBallTime(int difficultyLevel)
        {
            return fireBallTimes[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBlastAttackValue(int difficultyLevel)
        {
            return fireBlastAttackValues[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBlastAttackRange(int difficultyLevel)
        {
            return fireBlastAttackRanges[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFireBlastRetreatDistance(int difficultyLevel)
        {
            return fireBlastRetreatDistances[GetLevelIndex(difficultyLevel)];
        }

        public static float GetStoneExistTime(int difficultyLevel)
        {
            return stoneExistTimes[GetLevelIndex(difficultyLevel)];
        }

        public static float GetStoneAttackValue(int difficultyLevel)
        {
            return stoneAttackValues[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Like every getter, this throws a NullReferenceException if called before InitBossData
        /// has assigned the table.
        /// </summary>
        public static float GetStoneMaxHp(int difficultyLevel)
        {
            return stoneMaxHps[GetLevelIndex(difficultyLevel)];
        }

        public static float GetStoneCurrentHpAttackRatio(int difficultyLevel)
        {
            return stoneCurrentHpAttackRatios[GetLevelIndex(difficultyLevel)];
        }

        public static float GetStoneRetreatDistance(int difficultyLevel)
        {
            return stoneRetreatDistances[GetLevelIndex(difficultyLevel)];
        }

        public static float GetStoneBeHitIntervalTime(int difficultyLevel)
        {
            return stoneBeHitIntervalTimes[GetLevelIndex(difficultyLevel)];
        }

        public static float GetPullTime(int difficultyLevel)
        {
            return pullTimes[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// The minimum and maximum pull scales are independent tables. Nothing here checks that the
        /// minimum is not larger than the maximum for a row.
        /// </summary>
        public static float GetMinPullScale(int difficultyLevel)
        {
            return minPullScales[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Pairs with GetMinPullScale through the same level index, so both bounds always come from
        /// one row.
        /// </summary>
        public static float GetMaxPullScale(int difficultyLevel)
        {
            return maxPullScales[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarAttackValue(int difficultyLevel)
        {
            return firePillarAttackValues[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarRetreatDistance(int difficultyLevel)
        {
            return firePillarRetreatDistances[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarMaxAngle(int difficultyLevel)
        {
            return firePillarMaxAngles[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarAngleSpeed(int difficultyLevel)
        {
            return firePillarAngleSpeeds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarCurrentHpAttackRatio(int difficultyLevel)
        {
            return firePillarCurrentHpAttackRatios[GetLevelIndex(difficultyLevel)];
        }

        public static float GetFirePillarCenterPower(int difficultyLevel)
        {
            return firePillarCenterPowers[GetLevelIndex(difficultyLevel)];
        }

        public static float GetEarthBurstAttackValue(int difficultyLevel)
        {
            return earthBurstAttackValues[GetLevelIndex(difficultyLevel)];
        }

        public static float GetEarthBurstAttackRange(int difficultyLevel)
        {
            return earthBurstAttackRanges[GetLevelIndex(difficultyLevel)];
        }

        public static float GetEarthBurstRetreatDistance(int difficultyLevel)
        {
            return earthBurstRetreatDistances[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Seal radius bounds are stored as two tables read from SEAL_MIN_RADIUS and
        /// SEAL_MAX_RADIUS. Their ordering is whatever the JSON supplies.
        /// </summary>
        public static float GetSealMinRadius(int difficultyLevel)
        {
            return sealMinRadiuses[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSealMaxRadius(int difficultyLevel)
        {
            return sealMaxRadiuses[GetLevelIndex(difficultyLevel)];
        }

        public static float GetSealShrinkSpeed(int difficultyLevel)
        {
            return sealShrinkSpeeds[GetLevelIndex(difficultyLevel)];
        }

        public static float GetImprisonTime(int difficultyLevel)
        {
            return imprisonTimes[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Returns HARD_SKIN_DAMAGE_REDUCE for the row chosen by GetLevelIndex, as stored.
        /// </summary>
        public static float GetHardSkinDamageReduce(int difficultyLevel)
        {
            return hardSkinDamageReduces[GetLevelIndex(difficultyLevel)];
        }

        /// <summary>
        /// Scans the thresholds in index order, and the first index whose threshold is at least
        /// difficultyLevel wins. With [10, 20, 30], a level of 10 gives 0, 11 gives 1 and 30 gives
        /// 2. Levels below the first threshold map to 0.
        /// </summary>
        public static int GetLevelIndex(int difficultyLevel)
        {
            // Bounds the scan by the count InitBossData allocated, so it reads null until that
            // method has run.
            for (int i = 0; i < bossLevelHardLevels.length; i++)
            {
                // The comparison uses <=, so a level equal to a threshold belongs to that
                // threshold's row, not the next one.
                if (difficultyLevel <= bossLevelHardLevels[i])
                {
                    return i;
                }
            }
            // Clamps levels above every threshold to the last row, so level 99 with [10, 20, 30]
            // returns 2. With an empty table the result is -1.
            return bossLevelHardLevels.length - 1;
        }

        // Members the callers read that the table lacked.
        public static float GetHpRatioThresholdForHalfView(int p0) => 100f;
    }
}
