/*
 * Holds the state of the one level being played in static fields, so any system can read or write
 * it without an instance. A level starts with InitInfo, fed the server's level data, and then
 * InitPlayerAndPetInfo, fed the ally's loadout, in the order TutorialLevelStart shows. InitInfo
 * derives the type, sub mode, buff and dynamic difficulty from the level tables, and
 * InitPlayerAndPetInfo range-checks every id and puts defaults in place of bad ones. While the
 * level runs and when it ends, other systems store counters, HP tracking values, records and
 * rewards through setter and getter pairs, and many differently named members reach the same
 * field. Only some state is reset per level: InitInfo resets the HP trackers and the summon
 * chance, aqjm the rewards and aqjj the outcome flags, while the numbered records, story values
 * and cheat switches stay until set again.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
#line hidden

namespace QuavaVan
{
	public class LevelGeneralLogicV2
	{
		/// <summary>
		/// The summon roll in GetRandomSummonCount starts at this 5% chance, both after InitInfo
		/// and after every roll that hits.
		/// </summary>
		private const float SummonChanceBase = 0.05f;

		/// <summary>
		/// Added after every roll that misses, so the chance climbs 0.05, 0.10, 0.15 and so on
		/// until a roll hits and it drops back to the base.
		/// </summary>
		private const float SummonChanceStep = 0.05f;

		/// <summary>
		/// The level's id, type, mode, sub mode and difficulty. InitInfo sets all five;
		/// ReadConfigFromEntryScript, UpdateCurrentLevelType and SetLevelId overwrite some of them
		/// and leave the rest as they were.
		/// </summary>
		private static int CurrentLevelID;

		private static int CurrentLevelType;

		private static int CurrentLevelMode;

		private static int CurrentLevelSubMode;

		private static int CurrentDifficultyLevel;

		private static bool isFiveStarPerformed;

		/// <summary>
		/// The number of waves; after InitInfo the three per-wave arrays below are exactly this
		/// long.
		/// </summary>
		private static int WavesCount;

		/// <summary>
		/// Per wave: monster count, index and tier, widened to int from the server's byte and short
		/// arrays. The getters hand out these arrays themselves, not copies.
		/// </summary>
		private static int[] WavesToMonstersCountRecord;

		private static int[] WavesToMonstersIndicesRecord;

		private static int[] WavesToMonstersTierRecord;

		private static int CurrentEventID;

		/// <summary>
		/// The level's progress. The buff lookups and the dynamic difficulty use it, and
		/// GetCommunityProgress and znl() return it.
		/// </summary>
		private static int CurrentProgress;

		private static int EffectProfileID;

		private static int CurrentLevelBuffId;

		private static float CurrentLevelBuffRatio;

		private static int FriendsRefreshChance;

		private static int DynHardLevelForPlayerLevel;

		/// <summary>
		/// The ids InitInfo got as the best monsters; an empty array, never null, when the server
		/// sent none.
		/// </summary>
		private static int[] TopMonstersId_1_To_3;

		/// <summary>
		/// The mission encounters, each a new object InitInfo fills from the server's entry; empty
		/// rather than null when none were sent.
		/// </summary>
		private static EncounterData[] MissionEncounterData = new EncounterData[0];

		/// <summary>
		/// False after every InitInfo; only SetCheckCheat turns it on.
		/// </summary>
		private static bool needCheatCheck;

		private static bool isMissionEncounterData;

		/// <summary>
		/// Size of the summon pool. Its two parallel arrays below hold a monster id and that id's
		/// remaining count at the same index.
		/// </summary>
		private static int MonsterSummmnedKey_Count;

		private static int[] MonsterSummmnedKey_1_To_MonsterId;

		/// <summary>
		/// Remaining summons per pool entry. GetRandomSummonCount lowers one entry by one on each
		/// hit, so these counts fall over the level until InitInfo builds a new pool.
		/// </summary>
		private static int[] MonsterSummmnedKey_2_To_Count;

		/// <summary>
		/// The chance that the next GetRandomSummonCount call picks a monster: the base plus one
		/// step for each miss since the last hit.
		/// </summary>
		private static float summonChance;

		/// <summary>
		/// The hero type. SetLevelAnonInfo keeps it when it reloads the loadout.
		/// </summary>
		private static int PlayerCharacterType;

		/// <summary>
		/// InitPlayerAndPetInfo and the start level setters znz and SetPlayerLevel all write this
		/// one field, so the last writer wins for GetPlayerLevel.
		/// </summary>
		private static int PlayerLevel;

		/// <summary>
		/// The helper's id, taken from InitPlayerAndPetInfo's support argument.
		/// </summary>
		private static int FriendID;

		/// <summary>
		/// The support role item from loadout slot 7, forced into the range 4001 to 4000 plus
		/// RoleGeneralLogicData.supmax, with 4001 in place of anything outside it.
		/// </summary>
		private static int SupportRoleId;

		/// <summary>
		/// Costume from loadout slot 0. Anything outside 1001 to 1000 plus the costume count
		/// becomes 1001 at level 1.
		/// </summary>
		private static int FriendCostumeId;

		/// <summary>
		/// Weapons from loadout slots 1 to 3. A bad id becomes 0 together with its level, and if
		/// all three end up 0 the first becomes id 1 at level 1.
		/// </summary>
		private static int[] HeroWeaponIDs_1To3;

		/// <summary>
		/// Passives from loadout slots 4 to 6. An id outside 2001 to 2000 plus
		/// PossiveGeneralLogicV2.tempMax becomes 0 with its level, and no default is put in.
		/// </summary>
		private static int[] HeroPossiveIDs_4To6;

		private static int FriendCostumeLevel;

		/// <summary>
		/// Levels of loadout slots 1 to 3; a level is zeroed together with an out of range weapon
		/// id in the same slot.
		/// </summary>
		private static int[] HeroWeaponLevels_1To3;

		private static int[] HeroPossiveLevels_4To6;

		private static int FriendCostumeGrade;

		private static int[] HeroWeaponGrades_1To3;

		private static int[] HeroPossiveGrades_4To6;

		/// <summary>
		/// A 1 by 3 grid filled from row 0 of InitPlayerAndPetInfo's passive grid; all zeros when
		/// either grid argument is null.
		/// </summary>
		private static int[,] HeroEquipmentGradeAmountAndId_0To2;

		/// <summary>
		/// A 3 by 3 grid filled from rows 1 to 3 of that same passive grid.
		/// </summary>
		private static int[,] HeroEquipmentLevelAndId_0To2;

		/// <summary>
		/// A 3 by 3 grid filled from rows 4 to 6 of that same passive grid, so that grid needs at
		/// least 7 rows of 3 columns.
		/// </summary>
		private static int[,] HeroEquipmentBreakThroughTimesAndId_0To2;

		/// <summary>
		/// A PetMeta built by InitPlayerAndPetInfo from the given pet's meta, or null when the
		/// level has no pet.
		/// </summary>
		private static PetMeta petMeta;

		private static int RemainSecondForEliteReason;

		private static int FinishBonus;

		private static int HeroHPIn;

		/// <summary>
		/// Holds the slot id SetBossMax gives, not an HP value.
		/// </summary>
		private static int BossMaxHP_SlotId;

		private static bool isPlayerHasChangedWeaponInBattle;

		private static int CurrentSummonCount;

		private static int HeroAverageDPSNormalDungeon;

		private static int PotionUsedCountBoss;

		private static int CauldronUsedCount;

		private static int CurrentMonstersKilled;

		private static int HasResurrectedTimes;

		/// <summary>
		/// The numbered records are plain slots, each with one setter and one getter. Nothing in
		/// this class clears them between levels.
		/// </summary>
		private static int LevelRecord1;

		private static int LevelRecord2;

		private static int LevelRecord3;

		private static int LevelRecord4;

		private static int LevelRecord5;

		private static int LevelRecord6;

		private static int LevelRecord7;

		private static int LevelRecord8;

		private static int LevelRecord9;

		private static int LevelRecord10;

		private static int SupporterTimes;

		/// <summary>
		/// Pet numbers stored before the level. GetPreDPSNormalDungeonInt subtracts the stored
		/// discolor and resonate values from the pet's current ones.
		/// </summary>
		private static float PreResonateNumber;

		private static int PreDiscolorNumber;

		private static float PetResonateNumber;

		/// <summary>
		/// Cache for GetPreDPSNormalDungeonInt, where 0 means not yet worked out;
		/// ResetPreDPSNormalDungeon clears it.
		/// </summary>
		private static float PreDPSNormalDungeon;

		private static int PreStoreyID;

		private static int LevelRecord11;

		private static int LevelRecord12;

		private static int BestMissionScoreInt;

		/// <summary>
		/// Starts at 1, not 0, after each ResetPreEventParametersHelper, as miniHpMax does. Both
		/// are read and written through the ...HPCost methods.
		/// </summary>
		private static SafeFloat PlayerMaxHP;

		private static SafeFloat miniHpMax;

		/// <summary>
		/// These three switches are on after every reset. Their int setters keep a switch on only
		/// for the value 1.
		/// </summary>
		private static bool NeedsForceToAat;

		private static bool NeedsMonsterStealthOnVisit;

		private static bool NeedsAllMonstersPanicAfterAat;

		private static int BossMissionMonsterCount;

		private static bool IsBossMissionUsedValue;

		private static int LevelRecord13;

		private static int LevelRecord14;

		private static int LevelRecord15;

		private static int LevelRecord16;

		private static int LevelRecord17;

		private static int LevelRecord18;

		// The equipment the server adds to a level's rewards (ids, two per-item columns); none
		// until the server gives some.
		private static int[] LevelDataIdsA = new int[0];

		private static int[] LevelEquipmentIds = new int[0];

		private static int[] LevelDataIdsB = new int[0];

		private static int[] LevelDataIdsC = new int[0];

		/// <summary>
		/// Null, not empty, until SetInsideChallengeItems or znf with a list stores one.
		/// </summary>
		private static List<InsideChallengeItem> InsideChallengeItems;

		private static int MaxMovesInt;

		/// <summary>
		/// HP tracking values kept as SafeFloat. ResetPreEventParametersHelper sets each to 0, and
		/// each is reached only through its own Update... setter and Get... getter.
		/// </summary>
		private static SafeFloat PlayerHPMax;

		private static SafeFloat playerMaxHPForCheck;

		private static SafeFloat BossMaxHP;

		private static SafeFloat BossMaxHP1;

		private static SafeFloat bossSumHP;

		private static SafeFloat bossSumHP1;

		private static SafeFloat bossSumMaxHP;

		private static SafeFloat bossSumMaxHP1;

		private static SafeFloat bossAATMaxHP;

		private static SafeFloat bossAATMaxHP1;

		private static SafeFloat bossAATSumMaxHP;

		private static SafeFloat bossAATSumMaxHP1;

		private static SafeFloat bossFirstHP;

		private static SafeFloat bossAATFirstHP;

		private static SafeFloat bossAATFirstHP1;

		private static SafeFloat bossLastHP;

		/// <summary>
		/// IsTutorial is made true only by UpdateCurrentLevelType with type 200 or by
		/// SetIsTutorial. InitInfo clears it and sets IsTimeAttack from type 500.
		/// </summary>
		private static bool IsTutorial = false;

		private static bool IsTimeAttack = false;

		/// <summary>
		/// Switches set and cleared by the methods further down. InitInfo leaves them alone, so
		/// they last across levels until cleared.
		/// </summary>
		private static bool shouldApplyNoPetLevelCheatForCurrentLevel = false;

		private static bool isPetAbilityCheatDisabled = false;

		private static bool shouldApplyInfiniteSummonItemCheatForCurrentLevel = false;

		private static bool isSpecialFlagSet = false;

		/// <summary>
		/// Story values by type. A type never set reads as 0, and InitInfo does not clear the
		/// table.
		/// </summary>
		private static Dictionary<AdditionalStoryType, int> AdditionalStoryValues = new Dictionary<AdditionalStoryType, int>();

		/// <summary>
		/// Loads a level's server data into the static state and must run before that level's
		/// getters are used. The per-wave and summon arrays are sized by the counts passed in, so
		/// each input array needs at least that many entries; with a count of 0 the input may be
		/// null, as in TutorialLevelStart. The level id is looked up in
		/// MapGeneralLogicDataV2.AllLevelMeta, so it must be present there.
		/// </summary>
		public static void InitInfo(int p_levelId, int p_levelMode, int p_difficultyLevel, int p_wavesCount, byte[] p_wavesToMonstersCountRecord, short[] p_wavesToMonstersIndicesRecord, byte[] p_wavesToMonstersTierRecord, int p_monsterSummnedKey_Count, short[] p_monsterSummmnedKey_1_To_MonsterId, byte[] p_monsterSummmnedKey_2_To_Count, int p_eventId, int p_progress, int p_effectProfileId, int p_friendsRefreshChance, bool p_fiveStarPerformed, short[] p_bestMonstersId_1To3, EncounterData[] p_missionEncounterData, bool p_isMissionEncounterData)
		{
			LevelGeneralLogicV2.CurrentLevelID = p_levelId;
			LevelGeneralLogicV2.CurrentLevelType = MapGeneralLogicDataV2.AllLevelMeta[LevelGeneralLogicV2.CurrentLevelID].GetLevelType();
			LevelGeneralLogicV2.CurrentLevelMode = p_levelMode;
			// Floating layer levels (type 721) take their sub mode from the layer config by
			// difficulty. Every other type asks the level meta to map the level mode.
			if (LevelGeneralLogicV2.CurrentLevelType == 721)
			{
				LevelGeneralLogicV2.CurrentLevelSubMode = FloatLevelConfigData.GetLayerMode(LevelGeneralLogicV2.CurrentLevelID, p_difficultyLevel);
			}
			else
			{
				LevelGeneralLogicV2.CurrentLevelSubMode = MapGeneralLogicDataV2.AllLevelMeta[LevelGeneralLogicV2.CurrentLevelID].GetLevelMode(p_levelMode);
			}
			LevelGeneralLogicV2.CurrentDifficultyLevel = p_difficultyLevel;
			LevelGeneralLogicV2.isFiveStarPerformed = p_fiveStarPerformed;
			LevelGeneralLogicV2.WavesCount = p_wavesCount;
			// Sized by p_wavesCount. With 3 waves and a count record of bytes {4, 5, 6}, the
			// stored record is the ints {4, 5, 6}.
			LevelGeneralLogicV2.WavesToMonstersCountRecord = new int[LevelGeneralLogicV2.WavesCount];
			LevelGeneralLogicV2.WavesToMonstersIndicesRecord = new int[LevelGeneralLogicV2.WavesCount];
			LevelGeneralLogicV2.WavesToMonstersTierRecord = new int[LevelGeneralLogicV2.WavesCount];
			for (int i = 0; i < p_wavesCount; i++)
			{
				LevelGeneralLogicV2.WavesToMonstersCountRecord[i] = (int)p_wavesToMonstersCountRecord[i];
				LevelGeneralLogicV2.WavesToMonstersIndicesRecord[i] = (int)p_wavesToMonstersIndicesRecord[i];
				LevelGeneralLogicV2.WavesToMonstersTierRecord[i] = (int)p_wavesToMonstersTierRecord[i];
			}
			LevelGeneralLogicV2.MonsterSummmnedKey_Count = p_monsterSummnedKey_Count;
			// A new pool for every level, so counts used up by GetRandomSummonCount in the last
			// level do not carry over.
			LevelGeneralLogicV2.MonsterSummmnedKey_1_To_MonsterId = new int[LevelGeneralLogicV2.MonsterSummmnedKey_Count];
			LevelGeneralLogicV2.MonsterSummmnedKey_2_To_Count = new int[LevelGeneralLogicV2.MonsterSummmnedKey_Count];
			for (int j = 0; j < LevelGeneralLogicV2.MonsterSummmnedKey_Count; j++)
			{
				LevelGeneralLogicV2.MonsterSummmnedKey_1_To_MonsterId[j] = (int)p_monsterSummmnedKey_1_To_MonsterId[j];
				LevelGeneralLogicV2.MonsterSummmnedKey_2_To_Count[j] = (int)p_monsterSummmnedKey_2_To_Count[j];
			}
			// Drops any chance the previous level's misses had built up.
			LevelGeneralLogicV2.summonChance = SummonChanceBase;
			// A null list becomes an empty array, so GetMissionMonsterIds never returns null.
			if (p_bestMonstersId_1To3 != null)
			{
				LevelGeneralLogicV2.TopMonstersId_1_To_3 = new int[p_bestMonstersId_1To3.Length];
				for (int l = 0; l < p_bestMonstersId_1To3.Length; l++)
				{
					LevelGeneralLogicV2.TopMonstersId_1_To_3[l] = (int)p_bestMonstersId_1To3[l];
				}
			}
			else
			{
				LevelGeneralLogicV2.TopMonstersId_1_To_3 = new int[0];
			}
			// The same holds for encounters: null input gives an empty array.
			if (p_missionEncounterData != null)
			{
				LevelGeneralLogicV2.MissionEncounterData = new EncounterData[p_missionEncounterData.Length];
				for (int m = 0; m < p_missionEncounterData.Length; m++)
				{
					// Each entry is a new EncounterData filled through CopyFromProto, not the caller's
					// object.
					LevelGeneralLogicV2.MissionEncounterData[m] = new EncounterData();
					LevelGeneralLogicV2.MissionEncounterData[m].CopyFromProto(p_missionEncounterData[m]);
				}
			}
			else
			{
				LevelGeneralLogicV2.MissionEncounterData = new EncounterData[0];
			}
			LevelGeneralLogicV2.CurrentEventID = p_eventId;
			LevelGeneralLogicV2.CurrentProgress = p_progress;
			LevelGeneralLogicV2.EffectProfileID = p_effectProfileId;
			// Every level starts without a cheat check; SetCheckCheat turns it on during the
			// level.
			LevelGeneralLogicV2.needCheatCheck = false;
			// Buff id and ratio both depend on the level and its progress, so CurrentProgress must
			// be set before these calls.
			LevelGeneralLogicV2.CurrentLevelBuffId = LevelDesignGlobalScript.GetLevelBuffID(LevelGeneralLogicV2.CurrentLevelID, LevelGeneralLogicV2.CurrentProgress);
			LevelGeneralLogicV2.CurrentLevelBuffRatio = LevelDesignGlobalScript.GetLevelBuffRatio(LevelGeneralLogicV2.CurrentLevelID, LevelGeneralLogicV2.CurrentProgress);
			LevelGeneralLogicV2.FriendsRefreshChance = p_friendsRefreshChance;
			// Resets the HP trackers before the dynamic difficulty is worked out.
			// SetDynaLevelForBossInPlayerLevel reads the type, sub mode, id and progress set
			// above, so it must stay after them.
			LevelGeneralLogicV2.ResetPreEventParametersHelper();
			LevelGeneralLogicV2.SetDynaLevelForBossInPlayerLevel();
			SuperDebug.Log(10, "dynamic hard level of: " + LevelGeneralLogicV2.DynHardLevelForPlayerLevel);
			LevelGeneralLogicV2.IsTutorial = false;
			LevelGeneralLogicV2.IsTimeAttack = (LevelGeneralLogicV2.CurrentLevelType == 500);
			LevelGeneralLogicV2.IsBossMissionUsedValue = false;
			LevelGeneralLogicV2.isMissionEncounterData = p_isMissionEncounterData;
		}

		/// <summary>
		/// Lets the Data/Levels/Global asset choose the level that is played. It parses the asset
		/// as JSON and replaces id, progress, mode and event only when current_script is something
		/// other than normal and levelID is non-zero; it then recomputes type and sub mode from the
		/// level tables and sets difficulty to 0. Unlike InitInfo it maps the sub mode through the
		/// level meta even for type 721, and it touches neither waves, buff nor dynamic difficulty.
		/// </summary>
		private static void ReadConfigFromEntryScript()
		{
			TextAsset textAsset = AssetBundleData.LoadAssetDirectly("Data/Levels/Global") as TextAsset;
			JSONNode jsonnode = JSON.Parse(textAsset.text);
			string value = jsonnode["current_script"].Value;
			int asInt = jsonnode["levelID"].AsInt;
			if (value != "normal" && asInt != 0)
			{
				LevelGeneralLogicV2.CurrentLevelID = jsonnode["levelID"].AsInt;
				LevelGeneralLogicV2.CurrentProgress = jsonnode["progress"].AsInt;
				LevelGeneralLogicV2.CurrentLevelMode = jsonnode["levelMode"].AsInt;
				LevelGeneralLogicV2.CurrentEventID = jsonnode["eventID"].AsInt;
				LevelGeneralLogicV2.CurrentLevelType = MapGeneralLogicDataV2.AllLevelMeta[LevelGeneralLogicV2.CurrentLevelID].GetLevelType();
				LevelGeneralLogicV2.CurrentLevelSubMode = MapGeneralLogicDataV2.AllLevelMeta[LevelGeneralLogicV2.CurrentLevelID].GetLevelMode(LevelGeneralLogicV2.CurrentLevelMode);
				LevelGeneralLogicV2.CurrentDifficultyLevel = 0;
			}
			// Logs the values in force, whether or not the override applied.
			SuperDebug.Log(10, string.Format("using global.txt setting '{0}', levelID:{1}, levelType:{2}, levelMode:{3}, eventID:{4}", new object[]
			{
				value,
				LevelGeneralLogicV2.CurrentLevelID,
				LevelGeneralLogicV2.CurrentLevelType,
				LevelGeneralLogicV2.CurrentLevelMode,
				LevelGeneralLogicV2.CurrentEventID
			}));
		}

		/// <summary>
		/// Switches the type during a level: the HP trackers are reset and the tutorial flag
		/// follows the new type, true only for 200. The time attack flag, sub mode and dynamic
		/// difficulty keep the values InitInfo gave them.
		/// </summary>
		public static void UpdateCurrentLevelType(int p_levelType)
		{
			LevelGeneralLogicV2.CurrentLevelType = p_levelType;
			LevelGeneralLogicV2.ResetPreEventParametersHelper();
			if (LevelGeneralLogicV2.CurrentLevelType == 200)
			{
				LevelGeneralLogicV2.IsTutorial = true;
			}
			else
			{
				LevelGeneralLogicV2.IsTutorial = false;
			}
		}

		/// <summary>
		/// Puts the HP tracking values back to their start: PlayerMaxHP and miniHpMax to 1, every
		/// other SafeFloat to 0, and the three Needs switches on. InitInfo and
		/// UpdateCurrentLevelType call it.
		/// </summary>
		private static void ResetPreEventParametersHelper()
		{
			LevelGeneralLogicV2.PlayerMaxHP = new SafeFloat(1f);
			LevelGeneralLogicV2.miniHpMax = new SafeFloat(1f);
			LevelGeneralLogicV2.NeedsForceToAat = true;
			LevelGeneralLogicV2.NeedsMonsterStealthOnVisit = true;
			LevelGeneralLogicV2.NeedsAllMonstersPanicAfterAat = true;
			LevelGeneralLogicV2.PlayerHPMax = new SafeFloat(0f);
			LevelGeneralLogicV2.playerMaxHPForCheck = new SafeFloat(0f);
			LevelGeneralLogicV2.BossMaxHP = new SafeFloat(0f);
			LevelGeneralLogicV2.BossMaxHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossSumHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossSumHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossSumMaxHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossSumMaxHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATMaxHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATMaxHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATSumMaxHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATSumMaxHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossFirstHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATFirstHP = new SafeFloat(0f);
			LevelGeneralLogicV2.bossAATFirstHP1 = new SafeFloat(0f);
			LevelGeneralLogicV2.bossLastHP = new SafeFloat(0f);
		}

		/// <summary>
		/// Stores the ally's loadout and pet for the level and puts defaults in place of bad ids.
		/// The id, level and grade arrays share one slot layout: 0 the costume, 1 to 3 the weapons,
		/// 4 to 6 the passives, and in the id array 7 the support role. So p_weaponIds needs at
		/// least 8 entries and the other two at least 7.
		/// </summary>
		public static void InitPlayerAndPetInfo(int p_playerCharCurrent, int p_playerCharCurrentLevel, int[] p_weaponIds, int[] p_weaponLevels, int[] p_weaponGradeAmount, int[,] playerCharEquiqmentIdLevelGrade, int[,] playerCharPossiveIdLevelGrade, int p_playerCharSupport, PetMeta p_petMeta)
		{
			LevelGeneralLogicV2.PlayerCharacterType = p_playerCharCurrent;
			LevelGeneralLogicV2.PlayerLevel = p_playerCharCurrentLevel;
			LevelGeneralLogicV2.FriendID = p_playerCharSupport;
			// Slot 7 is read only from the id array; the level and grade arrays have no support
			// entry.
			LevelGeneralLogicV2.SupportRoleId = p_weaponIds[7];
			LevelGeneralLogicV2.FriendCostumeId = p_weaponIds[0];
			LevelGeneralLogicV2.HeroWeaponIDs_1To3 = new int[]
			{
				p_weaponIds[1],
				p_weaponIds[2],
				p_weaponIds[3]
			};
			LevelGeneralLogicV2.HeroPossiveIDs_4To6 = new int[]
			{
				p_weaponIds[4],
				p_weaponIds[5],
				p_weaponIds[6]
			};
			LevelGeneralLogicV2.FriendCostumeLevel = p_weaponLevels[0];
			LevelGeneralLogicV2.HeroWeaponLevels_1To3 = new int[]
			{
				p_weaponLevels[1],
				p_weaponLevels[2],
				p_weaponLevels[3]
			};
			LevelGeneralLogicV2.HeroPossiveLevels_4To6 = new int[]
			{
				p_weaponLevels[4],
				p_weaponLevels[5],
				p_weaponLevels[6]
			};
			LevelGeneralLogicV2.FriendCostumeGrade = p_weaponGradeAmount[0];
			LevelGeneralLogicV2.HeroWeaponGrades_1To3 = new int[]
			{
				p_weaponGradeAmount[1],
				p_weaponGradeAmount[2],
				p_weaponGradeAmount[3]
			};
			LevelGeneralLogicV2.HeroPossiveGrades_4To6 = new int[]
			{
				p_weaponGradeAmount[4],
				p_weaponGradeAmount[5],
				p_weaponGradeAmount[6]
			};
			// New zero grids on every call, so a call without grids keeps no values from an
			// earlier level.
			LevelGeneralLogicV2.HeroEquipmentGradeAmountAndId_0To2 = new int[1, 3];
			LevelGeneralLogicV2.HeroEquipmentLevelAndId_0To2 = new int[3, 3];
			LevelGeneralLogicV2.HeroEquipmentBreakThroughTimesAndId_0To2 = new int[3, 3];
			// Both grids must be non-null for any copy, and the values are read from
			// playerCharPossiveIdLevelGrade alone: row 0 goes to the grade grid, rows 1 to 3 to
			// the level grid and rows 4 to 6 to the breakthrough grid.
			if (playerCharEquiqmentIdLevelGrade != null && playerCharPossiveIdLevelGrade != null)
			{
				for (int i = 0; i < 1; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						LevelGeneralLogicV2.HeroEquipmentGradeAmountAndId_0To2[i, j] = playerCharPossiveIdLevelGrade[i, j];
					}
				}
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						LevelGeneralLogicV2.HeroEquipmentLevelAndId_0To2[i, j] = playerCharPossiveIdLevelGrade[i + 1, j];
					}
				}
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						LevelGeneralLogicV2.HeroEquipmentBreakThroughTimesAndId_0To2[i, j] = playerCharPossiveIdLevelGrade[i + 4, j];
					}
				}
			}
			// The cheat stage override runs before the range checks below, so an overridden
			// costume id outside the valid range still falls back to 1001.
			if (GlobalVars.IsCheatStage)
			{
				TextAsset textAsset = AssetBundleData.LoadAssetDirectly("Data/Levels/Global") as TextAsset;
				JSONNode jsonnode = JSON.Parse(textAsset.text);
				if (jsonnode["override_friend_costume"] != null && jsonnode["override_friend_costume"].AsBool)
				{
					LevelGeneralLogicV2.FriendCostumeId = jsonnode["friend_costume_id"].AsInt;
					LevelGeneralLogicV2.FriendCostumeLevel = jsonnode["friend_costume_level"].AsInt;
				}
			}
			// Counts weapon slots that are empty, whether 0 from the start or cleared as out of
			// range.
			int num = 0;
			// An id of 0 is left as is; any other id outside 1 to
			// WeaponGeneralLogicV2.tempMaxConfigId is cleared with its level. With tempMaxConfigId
			// 30, ids {0, 45, 7} become {0, 0, 7} and the count is 2.
			for (int k = 0; k < LevelGeneralLogicV2.HeroWeaponIDs_1To3.Length; k++)
			{
				if (LevelGeneralLogicV2.HeroWeaponIDs_1To3[k] == 0)
				{
					num++;
				}
				else if (LevelGeneralLogicV2.HeroWeaponIDs_1To3[k] < 1 || LevelGeneralLogicV2.HeroWeaponIDs_1To3[k] > WeaponGeneralLogicV2.tempMaxConfigId)
				{
					num++;
					LevelGeneralLogicV2.HeroWeaponIDs_1To3[k] = 0;
					LevelGeneralLogicV2.HeroWeaponLevels_1To3[k] = 0;
				}
			}
			// With all three slots empty the ally still gets a weapon: the first slot becomes id 1
			// at level 1, and its grade stays as given.
			if (num == LevelGeneralLogicV2.HeroWeaponIDs_1To3.Length)
			{
				LevelGeneralLogicV2.HeroWeaponIDs_1To3[0] = 1;
				LevelGeneralLogicV2.HeroWeaponLevels_1To3[0] = 1;
			}
			// Costume ids are valid from 1001 to 1000 plus maxCostumeCount. With 12 costumes that
			// is 1001 to 1012, so 0 or 1013 falls back to 1001 at level 1.
			if (LevelGeneralLogicV2.FriendCostumeId < 1001 || LevelGeneralLogicV2.FriendCostumeId > 1000 + CostumeGeneralLogicV2.maxCostumeCount)
			{
				LevelGeneralLogicV2.FriendCostumeId = 1001;
				LevelGeneralLogicV2.FriendCostumeLevel = 1;
			}
			// Passive slots out of range, 0 included, are set to 0 with their level.
			for (int k = 0; k < LevelGeneralLogicV2.HeroPossiveIDs_4To6.Length; k++)
			{
				if (LevelGeneralLogicV2.HeroPossiveIDs_4To6[k] < 2001 || LevelGeneralLogicV2.HeroPossiveIDs_4To6[k] > 2000 + PossiveGeneralLogicV2.tempMax)
				{
					LevelGeneralLogicV2.HeroPossiveIDs_4To6[k] = 0;
					LevelGeneralLogicV2.HeroPossiveLevels_4To6[k] = 0;
				}
			}
			// An out of range support role falls back to 4001. Unlike the costume, there is no
			// level to reset.
			if (LevelGeneralLogicV2.SupportRoleId < 4001 || LevelGeneralLogicV2.SupportRoleId > 4000 + RoleGeneralLogicData.supmax)
			{
				LevelGeneralLogicV2.SupportRoleId = 4001;
			}
			// Without a pet the stored pet is null and the method ends here.
			if (p_petMeta == null)
			{
				LevelGeneralLogicV2.petMeta = null;
				return;
			}
			// The stored PetMeta is a new object built from the given pet's meta. That meta's name
			// id is then reset with the new object's own name id.
			LevelGeneralLogicV2.petMeta = new PetMeta(p_petMeta.GetMeta());
			LevelGeneralLogicV2.petMeta.GetMeta().ResetNameId(LevelGeneralLogicV2.petMeta.GetNameId());
		}

		/// <summary>
		/// Whether the current level lies on a normal map (map id below 100, as the map screen's
		/// normal-map mask counts them).
		/// </summary>
		public static bool IsNormalLevel()
		{
			LevelMetaDataV2 levelMeta;
			// Also false when the level table is not loaded or lacks the current id.
			return MapGeneralLogicDataV2.AllLevelMeta != null && MapGeneralLogicDataV2.AllLevelMeta.TryGetValue(LevelGeneralLogicV2.CurrentLevelID, out levelMeta) && levelMeta.GetMapID() < 100;
		}

		public static bool IsTutorialLevel()
		{
			return LevelGeneralLogicV2.IsTutorial;
		}

		public static bool IsTimeAttackLevel()
		{
			return LevelGeneralLogicV2.IsTimeAttack;
		}

		public static bool IsCurrentLevelFightPVE()
		{
			// Types 700 and 701 count as PvE fights, and so does a level whose meta
			// FillParametersForPurchasedLevelMeta has given type 700.
			return LevelGeneralLogicV2.CurrentLevelType == 700 || LevelGeneralLogicV2.CurrentLevelType == 701;
		}

		public static bool IsCurrentLevelFloatingLevel()
		{
			// Types 721 to 723 are floating levels. Of them, only 721 gets its sub mode from the
			// layer config in InitInfo, and only 722 gets a dynamic difficulty from the layer.
			return LevelGeneralLogicV2.CurrentLevelType == 721 || LevelGeneralLogicV2.CurrentLevelType == 722 || LevelGeneralLogicV2.CurrentLevelType == 723;
		}

		public static int GetCurrentLevelID()
		{
			return LevelGeneralLogicV2.CurrentLevelID;
		}

		/// <summary>The map of the level being entered, whose artwork the loading screen shows (0 before any level).</summary>
		public static int GetPeRealmLevelTemplateID()
		{
			LevelMetaDataV2 levelMeta;
			return (MapGeneralLogicDataV2.AllLevelMeta != null && MapGeneralLogicDataV2.AllLevelMeta.TryGetValue(LevelGeneralLogicV2.CurrentLevelID, out levelMeta)) ? levelMeta.GetMapID() : 0;
		}

		/// <summary>The map the player chose the level on; mostly the same as the level's own.</summary>
		public static int GetPeBarrierLevelTemplateID()
		{
			return MapGeneralLogicV2.GetCurMapID();
		}

		public static int GetCurrentLevelType()
		{
			return LevelGeneralLogicV2.CurrentLevelType;
		}

		public static int GetCurrentLevelMode()
		{
			return LevelGeneralLogicV2.CurrentLevelMode;
		}

		public static int GetCurrentLevelSubMode()
		{
			return LevelGeneralLogicV2.CurrentLevelSubMode;
		}

		public static int GetCurrentDifficultyLevel()
		{
			return LevelGeneralLogicV2.CurrentDifficultyLevel;
		}

		public static bool GetIsFiveStarPerformed()
		{
			return LevelGeneralLogicV2.isFiveStarPerformed;
		}

		/// <summary>
		/// Returns the stored array itself, so a caller that writes into it changes the level state
		/// for every later reader.
		/// </summary>
		public static int[] GetWavesToMonstersCountRecord()
		{
			return LevelGeneralLogicV2.WavesToMonstersCountRecord;
		}

		public static int[] GetWavesToMonstersIndicesRecord()
		{
			return LevelGeneralLogicV2.WavesToMonstersIndicesRecord;
		}

		public static int[] GetWavesToMonstersTierRecord()
		{
			return LevelGeneralLogicV2.WavesToMonstersTierRecord;
		}

		public static int GetCurrentEventID()
		{
			return LevelGeneralLogicV2.CurrentEventID;
		}

		public static int GetCurrentProgress()
		{
			return LevelGeneralLogicV2.CurrentProgress;
		}

		public static int GetEffectProfileID()
		{
			return LevelGeneralLogicV2.EffectProfileID;
		}

		public static int GetFriendsRefreshChance()
		{
			return LevelGeneralLogicV2.FriendsRefreshChance;
		}

		public static void SetCheckCheat()
		{
			LevelGeneralLogicV2.needCheatCheck = true;
		}

		public static bool GetIsCheckCheat()
		{
			return LevelGeneralLogicV2.needCheatCheck;
		}

		public static int GetCurrentLevelBuffId()
		{
			return LevelGeneralLogicV2.CurrentLevelBuffId;
		}

		public static float GetCurrentLevelBuffRatio()
		{
			return LevelGeneralLogicV2.CurrentLevelBuffRatio;
		}

		/// <summary>
		/// Event ids map as 3 easy, 2 normal and 1 hard. Any other id, 0 included, makes all three
		/// checks false.
		/// </summary>
		public static bool GetIsSpecEventEasy()
		{
			return LevelGeneralLogicV2.CurrentEventID == 3;
		}

		public static bool GetIsSpecEventNormal()
		{
			return LevelGeneralLogicV2.CurrentEventID == 2;
		}

		public static bool GetIsSpecEventHard()
		{
			return LevelGeneralLogicV2.CurrentEventID == 1;
		}

		/// <summary>
		/// Works out the extra difficulty for bosses from the level type, using the type, id,
		/// progress and sub mode that InitInfo has set.
		/// </summary>
		private static void SetDynaLevelForBossInPlayerLevel()
		{
			// Main story levels (type 50) with a next level take the gap between the player level
			// table at the current chapter and at the next level's story index; entries 40 and 35
			// give 5.
			if (LevelGeneralLogicV2.CurrentLevelType == 50 && MapGeneralLogicDataV2.HasNextLevel(LevelGeneralLogicV2.CurrentLevelID, LevelGeneralLogicV2.CurrentProgress + 1, PlayerGeneralLogicV2.GetCurrentChapter()))
			{
				LevelGeneralLogicV2.DynHardLevelForPlayerLevel = PlayerGeneralLogicDataV2.AllPlayerLevelData[PlayerGeneralLogicV2.GetCurrentChapter()] - PlayerGeneralLogicDataV2.AllPlayerLevelData[MapGeneralLogicDataV2.GetNextLevelMainStoryProgressIdx(LevelGeneralLogicV2.CurrentLevelID, LevelGeneralLogicV2.CurrentProgress + 1, PlayerGeneralLogicV2.GetCurrentChapter())];
			}
			else if (LevelGeneralLogicV2.CurrentLevelType == 700 || LevelGeneralLogicV2.CurrentLevelType == 701 || LevelGeneralLogicV2.CurrentLevelType == 750)
			{
				// Types 700, 701 and 750 take the table entry for the current chapter as it
				// stands.
				LevelGeneralLogicV2.DynHardLevelForPlayerLevel = PlayerGeneralLogicDataV2.AllPlayerLevelData[PlayerGeneralLogicV2.GetCurrentChapter()];
			}
			else if (LevelGeneralLogicV2.CurrentLevelType == 300 || LevelGeneralLogicV2.CurrentLevelType == 310)
			{
				// World boss types 300 and 310 use five times the history auction cost, so a cost
				// of 12 gives 60.
				LevelGeneralLogicV2.DynHardLevelForPlayerLevel = WorldBossGeneralLogic.GetInstance().GetHistoryAuctionCost() * 5;
			}
			else if (LevelGeneralLogicV2.CurrentLevelType == 722)
			{
				// Deep sea floating levels add the sub mode to the layer's own value: sub mode 2
				// and layer value 10 give 12.
				LevelGeneralLogicV2.DynHardLevelForPlayerLevel = LevelGeneralLogicV2.CurrentLevelSubMode + DeepSeaGeneralLogic.GetDysHardLevelOfLayer(LevelGeneralLogicV2.CurrentLevelID);
			}
			else
			{
				// Every other type gets 0, including type 50 without a next level.
				LevelGeneralLogicV2.DynHardLevelForPlayerLevel = 0;
			}
		}

		public static int GetDynaLevelForBossInPlayerLevel()
		{
			return LevelGeneralLogicV2.DynHardLevelForPlayerLevel;
		}

		public static int[] GetMissionMonsterIds()
		{
			return LevelGeneralLogicV2.TopMonstersId_1_To_3;
		}

		/// <summary>
		/// Returns the stored array itself, not a copy.
		/// </summary>
		public static EncounterData[] GetMissionMonsterEncounter()
		{
			return LevelGeneralLogicV2.MissionEncounterData;
		}

		public static int GetCurrentHeroID()
		{
			return LevelGeneralLogicV2.PlayerCharacterType;
		}

		public static int GetPlayerLevel()
		{
			return LevelGeneralLogicV2.PlayerLevel;
		}

		public static int GetFriendId()
		{
			return LevelGeneralLogicV2.FriendID;
		}

		public static int GetSupportRoleId()
		{
			return LevelGeneralLogicV2.SupportRoleId;
		}

		public static int GetFriendCostumeId()
		{
			return LevelGeneralLogicV2.FriendCostumeId;
		}

		/// <summary>
		/// Returns the arrays as InitPlayerAndPetInfo's range checks left them, so they may hold
		/// zeros and defaults in place of what was passed.
		/// </summary>
		public static int[] GetHeroWeaponIDs()
		{
			return LevelGeneralLogicV2.HeroWeaponIDs_1To3;
		}

		public static int[] GetHeroPossiveIDs()
		{
			return LevelGeneralLogicV2.HeroPossiveIDs_4To6;
		}

		public static int GetFriendCostumeLevel()
		{
			return LevelGeneralLogicV2.FriendCostumeLevel;
		}

		public static int[] GetHeroWeaponLevels()
		{
			return LevelGeneralLogicV2.HeroWeaponLevels_1To3;
		}

		public static int[] GetHeroPossiveLevels()
		{
			return LevelGeneralLogicV2.HeroPossiveLevels_4To6;
		}

		public static int GetFriendCostumeGrade()
		{
			return LevelGeneralLogicV2.FriendCostumeGrade;
		}

		public static int[] GetHeroWeaponGrades()
		{
			return LevelGeneralLogicV2.HeroWeaponGrades_1To3;
		}

		public static int[] GetHeroPossiveGrades()
		{
			return LevelGeneralLogicV2.HeroPossiveGrades_4To6;
		}

		public static int[,] GetHeroEquipmentGradeAmountAndIdRecord()
		{
			return LevelGeneralLogicV2.HeroEquipmentGradeAmountAndId_0To2;
		}

		public static int[,] GetHeroEquipmentLevelAndIdRecord()
		{
			return LevelGeneralLogicV2.HeroEquipmentLevelAndId_0To2;
		}

		public static int[,] GetHeroEquipmentBreakThroughTimesAndIdRecord()
		{
			return LevelGeneralLogicV2.HeroEquipmentBreakThroughTimesAndId_0To2;
		}

		public static PetMeta GetPetMeta()
		{
			return LevelGeneralLogicV2.petMeta;
		}

		/// <summary>
		/// Without an argument both pet switches turn off; EndLevelWithWin uses this form.
		/// </summary>
		public static void SetNoLevelPetAbilityCheat()
		{
			LevelGeneralLogicV2.shouldApplyNoPetLevelCheatForCurrentLevel = false;
			LevelGeneralLogicV2.isPetAbilityCheatDisabled = false;
		}

		/// <summary>
		/// With an argument the no-level pet switch turns on, and the argument decides the disable
		/// switch.
		/// </summary>
		public static void SetNoLevelPetAbilityCheat(bool disableWithInstantPetAssistant)
		{
			LevelGeneralLogicV2.shouldApplyNoPetLevelCheatForCurrentLevel = true;
			LevelGeneralLogicV2.isPetAbilityCheatDisabled = disableWithInstantPetAssistant;
		}

		public static bool ShouldApplyNoLevelPetAbilityCheat()
		{
			return LevelGeneralLogicV2.shouldApplyNoPetLevelCheatForCurrentLevel;
		}

		public static bool ShouldDisablePetAbilityCheat()
		{
			return LevelGeneralLogicV2.isPetAbilityCheatDisabled;
		}

		/// <summary>
		/// Stays on across levels until the clear method below runs; InitInfo does not clear it.
		/// </summary>
		public static void SetInfiniteSummonItemCheatForCurrentLevel()
		{
			LevelGeneralLogicV2.shouldApplyInfiniteSummonItemCheatForCurrentLevel = true;
		}

		public static void ClearInfiniteSummonItemCheatForCurrentLevel()
		{
			LevelGeneralLogicV2.shouldApplyInfiniteSummonItemCheatForCurrentLevel = false;
		}

		public static bool ShouldApplyInfiniteSummonItemCheatForCurrentLevel()
		{
			return LevelGeneralLogicV2.shouldApplyInfiniteSummonItemCheatForCurrentLevel;
		}

		public static void ClearSpecialFlag()
		{
			LevelGeneralLogicV2.isSpecialFlagSet = false;
		}

		public static void SetSpecialFlag()
		{
			LevelGeneralLogicV2.isSpecialFlagSet = true;
		}

		public static bool IsSpecialFlagSet()
		{
			return LevelGeneralLogicV2.isSpecialFlagSet;
		}

		// Whether the level's colour-change points count twice; nothing in the client turns it on.
		private static bool isDoubleColorPoint = false;

		public static bool IsDoubleColorPoint()
		{
			return LevelGeneralLogicV2.isDoubleColorPoint;
		}

		public static void UpdateEnterEliteFightForceEnd(int p_num)
		{
			LevelGeneralLogicV2.RemainSecondForEliteReason = p_num;
		}

		public static void SetFinishBonus(int p_finishBonus)
		{
			LevelGeneralLogicV2.FinishBonus = p_finishBonus;
		}

		public static void UpdateHeroHPGot(int p_hp)
		{
			LevelGeneralLogicV2.HeroHPIn = p_hp;
		}

		/// <summary>
		/// Stores the boss's slot id, which GetBossMax reads back; the boss HP values live in the
		/// SafeFloat trackers.
		/// </summary>
		public static void SetBossMax(int p_slotId)
		{
			LevelGeneralLogicV2.BossMaxHP_SlotId = p_slotId;
		}

		public static void SetHeroAverageDPSNormalDungeon(int p_value)
		{
			LevelGeneralLogicV2.HeroAverageDPSNormalDungeon = p_value;
		}

		public static void UpdateBossUsedPotionCount(int p_value)
		{
			LevelGeneralLogicV2.PotionUsedCountBoss = p_value;
		}

		public static void UpdateCauldronUsedCount(int p_value)
		{
			LevelGeneralLogicV2.CauldronUsedCount = p_value;
		}

		public static void UpdateHasResurrectedTimes(int p_hasResurrectedTimes)
		{
			LevelGeneralLogicV2.HasResurrectedTimes = p_hasResurrectedTimes;
		}

		public static void SetCurrentMonstersKilled(int p_value)
		{
			LevelGeneralLogicV2.CurrentMonstersKilled = p_value;
		}

		/// <summary>
		/// The value stays until set again, since no reset in this class touches the numbered
		/// records.
		/// </summary>
		public static void SetLevelRecord1(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord1 = p_value;
		}

		public static void SetLevelRecord2(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord2 = p_value;
		}

		public static void SetLevelRecord3(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord3 = p_value;
		}

		public static void SetLevelRecord4(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord4 = p_value;
		}

		public static void SetLevelRecord5(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord5 = p_value;
		}

		public static void SetLevelRecord6(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord6 = p_value;
		}

		public static void SetLevelRecord7(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord7 = p_value;
		}

		public static int GetEnterEliteFightForceEndSecond()
		{
			return LevelGeneralLogicV2.RemainSecondForEliteReason;
		}

		/// <summary>
		/// The NPC select table: each entry's NPC key, its select probability and its elite
		/// probability, at matching indices. No level data fills it, so it starts empty.
		/// </summary>
		private static int[] NPCSelectKeys = new int[0];
		private static int[] NPCSelectProbabilities = new int[0];
		private static int[] NPCEliteProbabilities = new int[0];

		/// <summary>
		/// The route of a task's unique NPC, drawn from the level's seeded random source: true
		/// takes the route with the first-time drops.
		/// </summary>
		public static bool randomLevelRouteLogic()
		{
			// The comparison is strict, so a draw of exactly 0.5 gives false.
			return LDRandom.Value() > 0.5f;
		}

		public static int[] GetNPCSelectKeys()
		{
			return LevelGeneralLogicV2.NPCSelectKeys;
		}

		public static int[] GetNPCSelectProbabilities()
		{
			return LevelGeneralLogicV2.NPCSelectProbabilities;
		}

		public static int[] GetNPCEliteProbabilities()
		{
			return LevelGeneralLogicV2.NPCEliteProbabilities;
		}

		public static int GetFinishBonus()
		{
			return LevelGeneralLogicV2.FinishBonus;
		}

		public static int GetHeroHPGot()
		{
			return LevelGeneralLogicV2.HeroHPIn;
		}

		public static int GetBossMax()
		{
			return LevelGeneralLogicV2.BossMaxHP_SlotId;
		}

		public static int GetHeroAverageDPSNormalDungeon()
		{
			return LevelGeneralLogicV2.HeroAverageDPSNormalDungeon;
		}

		public static int GetBossUsedPotionCount()
		{
			return LevelGeneralLogicV2.PotionUsedCountBoss;
		}

		public static int GetCauldronUsedCount()
		{
			return LevelGeneralLogicV2.CauldronUsedCount;
		}

		public static int GetHasResurrectedTimes()
		{
			return LevelGeneralLogicV2.HasResurrectedTimes;
		}

		public static int GetCurrentMonstersKilled()
		{
			return LevelGeneralLogicV2.CurrentMonstersKilled;
		}

		public static int GetLevelRecord1()
		{
			return LevelGeneralLogicV2.LevelRecord1;
		}

		public static int GetLevelRecord2()
		{
			return LevelGeneralLogicV2.LevelRecord2;
		}

		public static int GetLevelRecord3()
		{
			return LevelGeneralLogicV2.LevelRecord3;
		}

		public static int GetLevelRecord4()
		{
			return LevelGeneralLogicV2.LevelRecord4;
		}

		public static int GetLevelRecord5()
		{
			return LevelGeneralLogicV2.LevelRecord5;
		}

		public static int GetLevelRecord6()
		{
			return LevelGeneralLogicV2.LevelRecord6;
		}

		public static int GetLevelRecord7()
		{
			return LevelGeneralLogicV2.LevelRecord7;
		}

		/// <summary>
		/// Clears the cache, so the next GetPreDPSNormalDungeonInt call works the value out again.
		/// </summary>
		public static void ResetPreDPSNormalDungeon()
		{
			LevelGeneralLogicV2.PreDPSNormalDungeon = 0f;
		}

		/// <summary>
		/// Works out how much the pet in battle has gained since the stored starting numbers, and
		/// caches the result. It sums the pet's career value for each discolor step from the stored
		/// start up to, but not including, the current number, then adds the resonate gain. With
		/// stored discolor 2, current 4, and resonate 7 then 10, the result is career(2) +
		/// career(3) + 3.
		/// </summary>
		public static int GetPreDPSNormalDungeonInt()
		{
			PetMeta petInBattleMeta = PetGeneralLogic.GetPetInBattleMeta();
			// Without a pet in battle the result is 0 and nothing is cached.
			if (petInBattleMeta == null)
			{
				return 0;
			}
			// A cached value wins. A result of 0 is never cached, so it is worked out again on
			// each call.
			if (LevelGeneralLogicV2.PreDPSNormalDungeon != 0f)
			{
				return (int)LevelGeneralLogicV2.PreDPSNormalDungeon;
			}
			int num = PetGeneralLogic.GetPetInBattleMeta().GetDiscolorNumber();
			int num2 = PetGeneralLogic.GetPetInBattleMeta().GetResonateNumber();
			int startDiscolorNumber = LevelGeneralLogicV2.GetPreDiscolorNumber();
			// The stored float resonate number is truncated to int before it is subtracted.
			int num3 = (int)LevelGeneralLogicV2.GetPetResonateNumber();
			int num4 = 0;
			// A current discolor number at or below the stored one adds nothing.
			for (int i = startDiscolorNumber; i < num; i++)
			{
				num4 += PetGeneralLogic.GetPetInBattleMeta().GetCareerValue(i);
			}
			num4 += num2 - num3;
			LevelGeneralLogicV2.PreDPSNormalDungeon = (float)num4;
			return num4;
		}

		public static void SetLevelRecord8(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord8 = p_value;
		}

		public static int GetLevelRecord8()
		{
			return LevelGeneralLogicV2.LevelRecord8;
		}

		public static void SetLevelRecord9(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord9 = p_value;
		}

		public static int GetLevelRecord9()
		{
			return LevelGeneralLogicV2.LevelRecord9;
		}

		public static void SetLevelRecord10(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord10 = p_value;
		}

		public static int GetLevelRecord10()
		{
			return LevelGeneralLogicV2.LevelRecord10;
		}

		public static void SetSupportTimes(int p_value)
		{
			LevelGeneralLogicV2.SupporterTimes = p_value;
		}

		public static int GetSupportTimes()
		{
			return LevelGeneralLogicV2.SupporterTimes;
		}

		public static void SetPreResonateNumber(float p_value)
		{
			LevelGeneralLogicV2.PreResonateNumber = p_value;
		}

		public static float GetPreResonateNumber()
		{
			return LevelGeneralLogicV2.PreResonateNumber;
		}

		public static void SetPreDiscolorNumber(int p_value)
		{
			LevelGeneralLogicV2.PreDiscolorNumber = p_value;
		}

		public static int GetPreDiscolorNumber()
		{
			return LevelGeneralLogicV2.PreDiscolorNumber;
		}

		public static void SetPetResonateNumber(float p_value)
		{
			LevelGeneralLogicV2.PetResonateNumber = p_value;
		}

		public static float GetPetResonateNumber()
		{
			return LevelGeneralLogicV2.PetResonateNumber;
		}

		public static void SetPreStoreyID(int p_value)
		{
			LevelGeneralLogicV2.PreStoreyID = p_value;
		}

		public static int GetPreStoreyID()
		{
			return LevelGeneralLogicV2.PreStoreyID;
		}

		/// <summary>
		/// Clears both pet switches, then starts the achievements and checks the tasks, in that
		/// order.
		/// </summary>
		public static void EndLevelWithWin()
		{
			LevelGeneralLogicV2.SetNoLevelPetAbilityCheat();
			AchievementGeneralLogic.StartAchievements();
			TaskGeneralLogic.CheckAllDone();
		}

		/// <summary>
		/// The HP cap of the current level, from the level table and mode. Tutorial levels (type
		/// 200) have none and give 0, and the id must be in the table the map logic returns.
		/// </summary>
		public static int CalculateCurrentLevelHPMax()
		{
			if (LevelGeneralLogicV2.CurrentLevelType == 200)
			{
				return 0;
			}
			Dictionary<int, LevelMetaDataV2> metaDataDict = MapGeneralLogicV2.GetMetaDataDict();
			// A null entry for the level id is reported as a data range error that names the id.
			if (metaDataDict[LevelGeneralLogicV2.CurrentLevelID] == null)
			{
				throw new MoleExceptions.DataOverRangeException("| levelid: " + LevelGeneralLogicV2.CurrentLevelID);
			}
			return MapGeneralLogicV2.CalculateLevelHPMax(metaDataDict[LevelGeneralLogicV2.CurrentLevelID], LevelGeneralLogicV2.CurrentLevelMode);
		}

		/// <summary>
		/// Works like CalculateCurrentLevelHPMax but uses the normal event formula and skips the
		/// null entry check.
		/// </summary>
		public static int CalculateCurrentLevelHPMaxNormalEvent()
		{
			if (LevelGeneralLogicV2.CurrentLevelType == 200)
			{
				return 0;
			}
			Dictionary<int, LevelMetaDataV2> metaDataDict = MapGeneralLogicV2.GetMetaDataDict();
			return MapGeneralLogicV2.CalculateLevelHPMaxNormalEvent(metaDataDict[LevelGeneralLogicV2.CurrentLevelID], LevelGeneralLogicV2.CurrentLevelMode);
		}

		/// <summary>
		/// Starts the tutorial level: it sends the begin packet for level 401 first, then fills the
		/// level state locally instead of from server level data.
		/// </summary>
		public static void TutorialLevelStart()
		{
			LevelBeginPacket levelBeginPacket = new LevelBeginPacket(401, 0, 0, PlayerGeneralLogicV2.GetCurrentStoryProgress(), 0);
			MonoNetworkManagerV2.GetInstance().SendPack(levelBeginPacket);
			// All counts are 0, so the null arrays are never read. The type still comes from the
			// level table entry for 401.
			LevelGeneralLogicV2.InitInfo(401, 0, 0, 0, null, null, null, 0, null, null, 0, 0, 0, 0, false, null, null, false);
			// Hero type 500 at level 1 with the tutorial equipment; the same level array is passed
			// as the grades. No grids and no pet are given, so the grids stay zero and the pet is
			// null.
			LevelGeneralLogicV2.InitPlayerAndPetInfo(500, 1, LevelDesignTutorial.TutorialEquipmentIds, LevelDesignTutorial.TutorialEquipmentLevels, LevelDesignTutorial.TutorialEquipmentLevels, null, null, 0, null);
		}

		public static void SetLevelRecord11(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord11 = p_value;
		}

		public static int GetLevelRecord11()
		{
			return LevelGeneralLogicV2.LevelRecord11;
		}

		public static void SetLevelRecord12(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord12 = p_value;
		}

		public static int GetLevelRecord12()
		{
			return LevelGeneralLogicV2.LevelRecord12;
		}

		public static int GetBestMissionScore()
		{
			return LevelGeneralLogicV2.BestMissionScoreInt;
		}

		public static void SetBestMissionScore(int p_value)
		{
			LevelGeneralLogicV2.BestMissionScoreInt = p_value;
		}

		public static int GetMaxMoves()
		{
			return LevelGeneralLogicV2.MaxMovesInt;
		}

		public static void SetMaxMoves(int p_value)
		{
			LevelGeneralLogicV2.MaxMovesInt = p_value;
		}

		/// <summary>
		/// PlayerMaxHP is read and written under the TotalHPCost names and starts at 1 after a
		/// reset.
		/// </summary>
		public static float GetPlayerTotalHPCost()
		{
			return LevelGeneralLogicV2.PlayerMaxHP.value;
		}

		public static void UpdatePlayerTotalHPCost(float p_value)
		{
			LevelGeneralLogicV2.PlayerMaxHP.value = p_value;
		}

		public static float GetMiniHPCost()
		{
			return LevelGeneralLogicV2.miniHpMax.value;
		}

		public static void UpdateMiniHPCost(float p_value)
		{
			LevelGeneralLogicV2.miniHpMax.value = p_value;
		}

		public static void SetPlayerHasChangedWeaponInBattle(bool p_value)
		{
			LevelGeneralLogicV2.isPlayerHasChangedWeaponInBattle = p_value;
		}

		public static bool GetPlayerHasChangedWeaponInBattle()
		{
			return LevelGeneralLogicV2.isPlayerHasChangedWeaponInBattle;
		}

		public static int GetCurrentSummonCount()
		{
			return LevelGeneralLogicV2.CurrentSummonCount;
		}

		public static void SetCurrentSummonCount(int p_value)
		{
			LevelGeneralLogicV2.CurrentSummonCount = p_value;
		}

		public static bool IsBossMissionUsed()
		{
			return LevelGeneralLogicV2.IsBossMissionUsedValue;
		}

		public static void SetIsBossMissionUsed(bool p_value)
		{
			LevelGeneralLogicV2.IsBossMissionUsedValue = p_value;
		}

		public static int GetMonsterCount()
		{
			return LevelGeneralLogicV2.BossMissionMonsterCount;
		}

		public static void SetMonsterCount(int p_value)
		{
			LevelGeneralLogicV2.BossMissionMonsterCount = p_value;
		}

		public static void SetIsTutorial(bool p_value)
		{
			LevelGeneralLogicV2.IsTutorial = p_value;
		}

		public static void SetIsTimeAttack(bool p_value)
		{
			LevelGeneralLogicV2.IsTimeAttack = p_value;
		}

		/// <summary>
		/// Only 1 turns a switch on; 0, 2 or any other value turns it off.
		/// </summary>
		public static void SetNeedsForceToAat(int p_value)
		{
			LevelGeneralLogicV2.NeedsForceToAat = p_value == 1;
		}

		public static void SetNeedsMonsterStealthOnVisit(int p_value)
		{
			LevelGeneralLogicV2.NeedsMonsterStealthOnVisit = p_value == 1;
		}

		public static void SetNeedsAllMonstersPanicAfterAat(int p_value)
		{
			LevelGeneralLogicV2.NeedsAllMonstersPanicAfterAat = p_value == 1;
		}

		public static bool GetNeedsForceToAat()
		{
			return LevelGeneralLogicV2.NeedsForceToAat;
		}

		public static bool GetNeedsMonsterStealthOnVisit()
		{
			return LevelGeneralLogicV2.NeedsMonsterStealthOnVisit;
		}

		public static bool GetNeedsAllMonstersPanicAfterAat()
		{
			return LevelGeneralLogicV2.NeedsAllMonstersPanicAfterAat;
		}

		public static int GetLevelRecord13()
		{
			return LevelGeneralLogicV2.LevelRecord13;
		}

		public static void SetLevelRecord13(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord13 = p_value;
		}

		public static int GetLevelRecord14()
		{
			return LevelGeneralLogicV2.LevelRecord14;
		}

		public static void SetLevelRecord14(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord14 = p_value;
		}

		public static int GetLevelRecord15()
		{
			return LevelGeneralLogicV2.LevelRecord15;
		}

		public static void SetLevelRecord15(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord15 = p_value;
		}

		public static int GetLevelRecord16()
		{
			return LevelGeneralLogicV2.LevelRecord16;
		}

		public static void SetLevelRecord16(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord16 = p_value;
		}

		public static int GetLevelRecord17()
		{
			return LevelGeneralLogicV2.LevelRecord17;
		}

		public static void SetLevelRecord17(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord17 = p_value;
		}

		public static int GetLevelRecord18()
		{
			return LevelGeneralLogicV2.LevelRecord18;
		}

		public static void SetLevelRecord18(int p_value)
		{
			LevelGeneralLogicV2.LevelRecord18 = p_value;
		}

		/// <summary>
		/// A type never set gives 0.
		/// </summary>
		public static int GetAdditionalStoryValue(AdditionalStoryType p_type)
		{
			if (LevelGeneralLogicV2.AdditionalStoryValues.ContainsKey(p_type))
			{
				return LevelGeneralLogicV2.AdditionalStoryValues[p_type];
			}
			return 0;
		}

		/// <summary>
		/// Adds a new type or overwrites an existing one.
		/// </summary>
		public static void SetAdditionalStoryValue(AdditionalStoryType p_type, int p_value)
		{
			LevelGeneralLogicV2.AdditionalStoryValues[p_type] = p_value;
		}

		public static int[] GetLevelDataIdsA()
		{
			return LevelGeneralLogicV2.LevelDataIdsA;
		}

		/// <summary>
		/// Stores the given array itself. These id arrays start empty rather than null.
		/// </summary>
		public static void SetLevelDataIdsA(int[] p_value)
		{
			LevelGeneralLogicV2.LevelDataIdsA = p_value;
		}

		public static int[] GetLevelEquipmentIds()
		{
			return LevelGeneralLogicV2.LevelEquipmentIds;
		}

		public static void SetLevelEquipmentIds(int[] p_value)
		{
			LevelGeneralLogicV2.LevelEquipmentIds = p_value;
		}

		public static int[] GetLevelDataIdsB()
		{
			return LevelGeneralLogicV2.LevelDataIdsB;
		}

		public static void SetLevelDataIdsB(int[] p_value)
		{
			LevelGeneralLogicV2.LevelDataIdsB = p_value;
		}

		public static int[] GetLevelDataIdsC()
		{
			return LevelGeneralLogicV2.LevelDataIdsC;
		}

		public static void SetLevelDataIdsC(int[] p_value)
		{
			LevelGeneralLogicV2.LevelDataIdsC = p_value;
		}

		/// <summary>
		/// Gives one bool per id in LevelEquipmentIds, in the same order, true when the player owns
		/// that id. Ids {5, 9} with only 9 owned give {false, true}, and an empty list gives an
		/// empty array.
		/// </summary>
		public static bool[] GetLevelEquipmentOwnedStates()
		{
			List<bool> list = new List<bool>();
			HashSet<int> ownedEquipmentIds = EquipmentGeneralLogic.GetOwnedEquipmentIds();
			for (int i = 0; i < LevelGeneralLogicV2.LevelEquipmentIds.Length; i++)
			{
				list.Add(ownedEquipmentIds.Contains(LevelGeneralLogicV2.LevelEquipmentIds[i]));
			}
			return list.ToArray();
		}

		public static List<InsideChallengeItem> GetInsideChallengeItems()
		{
			return LevelGeneralLogicV2.InsideChallengeItems;
		}

		public static void SetInsideChallengeItems(List<InsideChallengeItem> p_value)
		{
			LevelGeneralLogicV2.InsideChallengeItems = p_value;
		}

		/// <summary>
		/// Types 400 and 401 only; IsInsideWorld is the same check.
		/// </summary>
		public static bool IsCurrentLevelSpecialType()
		{
			if (LevelGeneralLogicV2.CurrentLevelType == 400 || LevelGeneralLogicV2.CurrentLevelType == 401)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each Update... setter writes into the SafeFloat that the last
		/// ResetPreEventParametersHelper created, so the next reset returns it to its start value.
		/// </summary>
		public static void UpdatePlayerHpMaxCost(float p_value)
		{
			LevelGeneralLogicV2.PlayerHPMax.value = p_value;
		}

		public static void UpdateBossAATMaxHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossAATMaxHP.value = p_value;
		}

		public static void UpdatePlayerMaxHPForCheck(float p_value)
		{
			LevelGeneralLogicV2.playerMaxHPForCheck.value = p_value;
		}

		public static void UpdateBossAATMaxHPCost1(float p_value)
		{
			LevelGeneralLogicV2.bossAATMaxHP1.value = p_value;
		}

		public static void UpdateBossAATSumMaxHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossAATSumMaxHP.value = p_value;
		}

		public static void UpdateBossMaxHPCost(float p_value)
		{
			LevelGeneralLogicV2.BossMaxHP.value = p_value;
		}

		public static void UpdateBossHPCost1(float p_value)
		{
			LevelGeneralLogicV2.BossMaxHP1.value = p_value;
		}

		public static void UpdateBossSumHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossSumHP.value = p_value;
		}

		public static void UpdateBossSumHPCost1(float p_value)
		{
			LevelGeneralLogicV2.bossSumHP1.value = p_value;
		}

		public static void UpdateBossSumMaxHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossSumMaxHP.value = p_value;
		}

		public static void UpdateBossSumMaxHPCost1(float p_value)
		{
			LevelGeneralLogicV2.bossSumMaxHP1.value = p_value;
		}

		public static void UpdateBossAATSumMaxHPCost1(float p_value)
		{
			LevelGeneralLogicV2.bossAATSumMaxHP1.value = p_value;
		}

		public static void UpdateBossFirstHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossFirstHP.value = p_value;
		}

		public static void UpdateBossAATFirstHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossAATFirstHP.value = p_value;
		}

		public static void UpdateBossAATFirstHPCost1(float p_value)
		{
			LevelGeneralLogicV2.bossAATFirstHP1.value = p_value;
		}

		public static void UpdateBossLastHPCost(float p_value)
		{
			LevelGeneralLogicV2.bossLastHP.value = p_value;
		}

		public static float GetPlayerHpMaxCost()
		{
			return LevelGeneralLogicV2.PlayerHPMax.value;
		}

		public static float GetPlayerMaxHPForCheck()
		{
			return LevelGeneralLogicV2.playerMaxHPForCheck.value;
		}

		public static float GetBossMaxHPCost()
		{
			return LevelGeneralLogicV2.BossMaxHP.value;
		}

		public static float GetBossMaxHPCost1()
		{
			return LevelGeneralLogicV2.BossMaxHP1.value;
		}

		public static float GetBossSumHPCost()
		{
			return LevelGeneralLogicV2.bossSumHP.value;
		}

		public static float GetBossSumHPCost1()
		{
			return LevelGeneralLogicV2.bossSumHP1.value;
		}

		public static float GetBossSumMaxHPCost()
		{
			return LevelGeneralLogicV2.bossSumMaxHP.value;
		}

		public static float GetBossSumMaxHPCost1()
		{
			return LevelGeneralLogicV2.bossSumMaxHP1.value;
		}

		public static float GetBossAATMaxHPCost()
		{
			return LevelGeneralLogicV2.bossAATMaxHP.value;
		}

		public static float GetBossAATMaxHPCost1()
		{
			return LevelGeneralLogicV2.bossAATMaxHP1.value;
		}

		public static float GetBossAATSumMaxHPCost()
		{
			return LevelGeneralLogicV2.bossAATSumMaxHP.value;
		}

		public static float GetBossAATSumMaxHPCost1()
		{
			return LevelGeneralLogicV2.bossAATSumMaxHP1.value;
		}

		public static float GetBossFirstHPCost()
		{
			return LevelGeneralLogicV2.bossFirstHP.value;
		}

		public static float GetBossAATFirstHPCost()
		{
			return LevelGeneralLogicV2.bossAATFirstHP.value;
		}

		public static float GetBossAATFirstHPCost1()
		{
			return LevelGeneralLogicV2.bossAATFirstHP1.value;
		}

		public static float GetBossLastHPCost()
		{
			return LevelGeneralLogicV2.bossLastHP.value;
		}

		public static bool IsMissionEncounterData()
		{
			return LevelGeneralLogicV2.isMissionEncounterData;
		}

		/// <summary>
		/// Rolls whether a summon happens and, if one does, draws a monster id from the pool
		/// weighted by the remaining counts. It returns that id, or 0 for no summon. A hit uses up
		/// one count of the drawn id, so the pool empties over the level.
		/// </summary>
		public static int GetRandomSummonCount()
		{
			// Without a pool nothing is rolled and the chance is left as is.
			if (LevelGeneralLogicV2.MonsterSummmnedKey_Count == 0)
			{
				return 0;
			}
			// A miss raises the chance by one step: starting at 0.05, three misses leave it at
			// 0.20 for the fourth roll.
			if (UnityEngine.Random.value >= LevelGeneralLogicV2.summonChance)
			{
				LevelGeneralLogicV2.summonChance += SummonChanceStep;
				return 0;
			}
			// A hit drops the chance back to the base before the draw.
			LevelGeneralLogicV2.summonChance = SummonChanceBase;
			// Lists each id once per remaining count. Ids {10, 20} with counts {2, 1} give {10,
			// 10, 20}, so 10 comes out two times in three.
			List<int> list = new List<int>();
			int i;
			int j;
			for (i = 0; i < LevelGeneralLogicV2.MonsterSummmnedKey_Count; i++)
			{
				for (j = 0; j < LevelGeneralLogicV2.MonsterSummmnedKey_2_To_Count[i]; j++)
				{
					list.Add(LevelGeneralLogicV2.MonsterSummmnedKey_1_To_MonsterId[i]);
				}
			}
			// When every count has run out, the hit still resets the chance but nothing is
			// summoned.
			if (list.Count <= 0)
			{
				return 0;
			}
			// Random.Range with int arguments excludes the upper bound, so every list index can
			// come out.
			int num = list[UnityEngine.Random.Range(0, list.Count)];
			// Lowers the count of the first entry with the drawn id. With ids {10, 20} and counts
			// {2, 1}, drawing 10 leaves {1, 1}.
			for (i = 0; i < LevelGeneralLogicV2.MonsterSummmnedKey_Count; i++)
			{
				if (LevelGeneralLogicV2.MonsterSummmnedKey_1_To_MonsterId[i] == num)
				{
					LevelGeneralLogicV2.MonsterSummmnedKey_2_To_Count[i]--;
					break;
				}
			}
			return num;
		}

		/// <summary>
		/// Collects every item of the level's inventory whose equipment type is 10, in inventory
		/// order, and passes them to EquipmentGeneralLogic.EquipmentBagMakeAll. The inventory is
		/// first put into a new list.
		/// </summary>
		public static void ResetLevelEquipmentLogic()
		{
			List<int> inventoryInLevel = new List<int>(LevelScorer.GetInventoryInLevel());
			List<int> list = new List<int>();
			for (int i = 0; i < inventoryInLevel.Count; i++)
			{
				if (EquipmentMetaBase.GetType(inventoryInLevel[i]) == 10)
				{
					list.Add(inventoryInLevel[i]);
				}
			}
			EquipmentGeneralLogic.EquipmentBagMakeAll(list.ToArray());
		}

		/// <summary>
		/// Asks the current level's meta whether its mode draws a dossier card, so the id must be
		/// in the level table.
		/// </summary>
		public static bool CurrentLevelShouldDrawDossierCard()
		{
			return MapGeneralLogicDataV2.AllLevelMeta[LevelGeneralLogicV2.GetCurrentLevelID()].ShouldDrawDossierCard(LevelGeneralLogicV2.GetCurrentLevelMode());
		}

        // The names callers use for the members above.
        public static int GetPlayLevelType() { return GetCurrentLevelType(); }
        public static int GetLevelID() { return GetCurrentLevelID(); }
        public static int GetDifficulty() { return GetCurrentDifficultyLevel(); }
        public static int GetCommunityProgress() { return GetCurrentProgress(); }
        // The stage the level designs look up the next one after (progress + 1).
        public static int znl() { return GetCurrentProgress(); }
        public static int GetAdditionalStoryCoin(AdditionalStoryType p_type) { return GetAdditionalStoryValue(p_type); }
        public static int GetLevelType() { return GetCurrentLevelType(); }
        public static void znf(List<InsideChallengeItem> p_value) { SetInsideChallengeItems(p_value); }
        public static int GetCurrentLevel() { return GetCurrentLevelID(); }
        /// <summary>
        /// Takes no instance id and returns the current level's type, like the other aliases.
        /// </summary>
        public static int GetLevelTypeByInstanceID() { return GetCurrentLevelType(); }

        // The level manager reads the level and the ally's gear under these names.
        public static int aqhr() { return GetCurrentLevelID(); }
        public static int znq() { return GetFriendId(); }
        public static int znr() { return GetPlayerLevel(); }
        // The ally's role item stands where the player's role item does (the armor id), and its
        // costume where the player's costume does (the main weapons, the costume tables).
        public static int znt() { return GetSupportRoleId(); }
        public static int znu() { return GetFriendCostumeId(); }
        public static int znv() { return GetFriendCostumeLevel(); }
        public static int znw() { return GetFriendCostumeGrade(); }
        // The level's three on-by-default switches (turned off by anything but 1) gate the
        // player's ratio damage, instant kill and evil king's eye properties, in that order.
        public static bool IsInsideWorld() { return IsCurrentLevelSpecialType(); }
        public static int GetStageType() { return GetCurrentLevelType(); }
        // The team the level's boss fights with is the helper's (friend or community member).
        public static int GetCurLevelTeamId() { return GetFriendId(); }
        public static List<InsideChallengeItem> GetInsideChallenges() { return GetInsideChallengeItems(); }
        // The chapter is the level's map, from the level table.
        public static int GetChapterID() { return MapGeneralLogicDataV2.AllLevelMeta[GetCurrentLevelID()].GetMapID(); }
        // The helper who joined the level, as the level end page offers to add them as a friend:
        // costume (slot 0), weapons (1 to 3), passives (4 to 6) and pet.
        public static int GetHelperPlayerID() { return GetFriendId(); }
        public static int GetHelperMainEquipID() { return GetFriendCostumeId(); }
        public static int GetHelperMainEquipLevel() { return GetFriendCostumeLevel(); }
        public static int[] GetHelperFirstEquipIDs() { return GetHeroWeaponIDs(); }
        public static int[] GetHelperFirstEquipLevels() { return GetHeroWeaponLevels(); }
        public static int[] GetHelperSecondEquipIDs() { return GetHeroPossiveIDs(); }
        public static int[] GetHelperSecondEquipLevels() { return GetHeroPossiveLevels(); }
        /// <summary>
        /// 0 when the level has no pet.
        /// </summary>
        public static int GetHelperPetID() { return (GetPetMeta() == null) ? 0 : GetPetMeta().GetId(); }
        // The ally's gear as the NPC manager scans it for freeze properties.
        public static int[] GetWeaponSet() { return GetHeroWeaponIDs(); }
        public static int GetCostumeSet() { return GetFriendCostumeId(); }
        public static int[] GetPossiveSet() { return GetHeroPossiveIDs(); }
        // The VIP level a friend fight is played with (the friend detail dialog sets it); the
        // player's buffs read it.
        private static int levelVipLevel;
        /// <summary>
        /// Nothing in this class resets it between levels.
        /// </summary>
        public static void SetLevelVipLevel(int p_value) { levelVipLevel = p_value; }
        public static int GetLevelVipLevel() { return levelVipLevel; }

        // The level's results, flags and drops, kept while it runs and after it ends until the map
        // has shown them. The level manager writes them when the level starts and ends; the
        // finish packet, the map and the level end page read them.

        /// <summary>The level id a friend PvP fight is started under (the friend detail dialog sets it).</summary>
        private const int PvPLevelId = 200;

        /// <summary>
        /// The level's outcome flags. aqjj clears them all at the start of a level, and the members
        /// below set them.
        /// </summary>
        private static bool levelWon;

        private static bool levelFirstCleared;

        private static bool levelResultPending;

        private static bool waitingForHardCoin;

        private static bool useStaminaSaved;

        private static bool hotDeployOn;

        private static int staminaCost;

        private static int petLevel;

        /// <summary>
        /// Exp values at level start, written under the SetPlayerExp and SetPetExp names and their
        /// aliases.
        /// </summary>
        private static float startPlayerExp;

        private static float startPetExp;

        private static int deepSeaProgress;

        /// <summary>
        /// Infinite level points, cleared by aqjm.
        /// </summary>
        private static int weekMaxInfinitePoint;

        private static int totalInfinitePoint;

        private static int gainedInfinitePoint;

        private static int insideWorldScore;

        /// <summary>
        /// Reward amounts, cleared by aqjm and set by the int overloads below.
        /// </summary>
        private static int goldReward;

        private static int expReward;

        private static int firstClearReward;

        private static int pvePoints;

        private static int scoreReward;

        private static int endlessScore;

        private static int endlessValue;

        private static int endlessBonus;

        private static int levelResultValue;

        private static int worldBossEscortProgress;

        private static int worldBossLeftTimeProgress;

        private static int powerWarningRed;

        private static int powerWarningOrange;

        private static int bossTime;

        // The tuning values a level design hands in (BaseLevelDesign's static setters).
        private static float wingmanHot;

        private static float infiniteEnergy;

        private static float maxPower;

        private static float maxSecondBulletLength;

        private static float minSecondBulletLength;

        private static float powerRetainPercent;

        private static float friendHasHeartBrokenRate;

        private static float unParticularActionBase;

        private static float minDistForUnParticularAction;

        private static float maxDistForUnParticularAction;

        private static float distRatioForUnParticularAction;

        private static float listAmeliorationRate;

        private static float battleListAmeliorationRate;

        private static float sourceOfExplosiveBomb;

        private static float sourceOfPterodactyl;

        private static float sourceOfParasite;

        private static float sourceOfDecommissionedLand;

        private static float sourceOfAbandonedRobot;

        /// <summary>Drops the server gave the level: item ids, counts and levels, one entry each.</summary>
        private static int[] serverDropIds = new int[0];

        private static int[] serverDropCounts = new int[0];

        private static int[] serverDropLevels = new int[0];

        /// <summary>Items that replace the level data's own items, each put in a random wave.</summary>
        private static int[] replacedItems = new int[0];

        // A level entered without the begin reply (a PvP fight): its type is read from the level metadata, as InitInfo reads it.
        public static void SetLevelId(int p_levelId)
        {
            CurrentLevelID = p_levelId;
            // Only id and type change. Mode, sub mode, difficulty, the loadout and every flag keep
            // their last values.
            CurrentLevelType = MapGeneralLogicDataV2.AllLevelMeta[p_levelId].GetLevelType();
        }
        /// <summary>
        /// Compares the level id, not the type, with 200. UpdateCurrentLevelType's tutorial check
        /// on type 200 is a separate matter.
        /// </summary>
        public static bool aqhq() { return CurrentLevelID == PvPLevelId; }
        public static bool aqin() { return useStaminaSaved; }
        public static int zou() { return staminaCost; }
        // The soft coins entering the level costs, beside its stamina.
        private static int softCoinCost;
        public static int zov() { return softCoinCost; }

        /// <summary>The special maps the map screen treats apart: the caribbean (infinite levels) and PvP.</summary>
        public enum MapType
        {
            /// <summary>
            /// 0x69 is 105 and 0x6a is 106. Both are 100 or more, so a level whose map is one of
            /// these is not normal for IsNormalLevel.
            /// </summary>
            CARIBBEAN = 0x69,
            PvP = 0x6a,
        }

        /// <summary>Whether the current map ends its levels on the level end page (the normal, special, inside world (mick),
        /// deep sea and modes' maps): not the Caribbean and PvP maps, which end theirs with their own dialogs.</summary>
        public static bool IsMickOrDeepOrNormalMap() { return MapGeneralLogicV2.GetCurMapID() != (int)MapType.CARIBBEAN && MapGeneralLogicV2.GetCurMapID() != (int)MapType.PvP; }

        /// <summary>A new level's rewards start at zero.</summary>
        public static void aqjm()
        {
            // The chained assignments set every listed field to 0. The server's results further
            // down, such as the pet exp reward, ranks, coins and run time, are not reset here.
            goldReward = expReward = firstClearReward = pvePoints = scoreReward = 0;
            endlessScore = endlessValue = endlessBonus = levelResultValue = 0;
            worldBossEscortProgress = worldBossLeftTimeProgress = insideWorldScore = 0;
            gainedInfinitePoint = totalInfinitePoint = weekMaxInfinitePoint = 0;
        }

        /// <summary>A level that starts has no result yet and waits for no purchase.</summary>
        public static void aqjj()
        {
            // Also clears the first clear flag and the hard coin wait, so neither carries over
            // from the last level.
            levelWon = levelFirstCleared = levelResultPending = waitingForHardCoin = false;
        }

        // Won or lost. The bool form is a win that says whether the level was cleared before.
        public static void aqjf() { levelWon = true; }
        public static void aqjb() { levelWon = false; }
        public static void aqip() { levelWon = false; }
        /// <summary>
        /// Sets won and derives first clear: cleared before true gives first clear false, and false
        /// gives true.
        /// </summary>
        public static void znf(bool p_clearedBefore) { levelWon = true; levelFirstCleared = !p_clearedBefore; }
        public static bool aqji() { return levelWon; }
        /// <summary>
        /// Reads the same flag as aqji and IsWinOnceChallenge.
        /// </summary>
        public static bool aqjt() { return levelWon; }
        public static bool aqjl() { return levelFirstCleared; }
        public static bool IsWinOnceChallenge() { return levelWon; }

        // The level has ended and its result waits for the map to show it.
        public static void aqit() { levelResultPending = true; }
        public static void aqix() { levelResultPending = false; }
        public static bool aqjp() { return levelResultPending; }

        // A hard coin purchase made in the level; the revive waits for it to land.
        public static void znh(bool p_value) { waitingForHardCoin = p_value; }
        public static bool aqka() { return waitingForHardCoin; }
        // The hard coin tier the save-me dialog chose; the level's buy dialog shows and buys it.
        private static int hardCoinTier;
        /// <summary>
        /// Stores the tier only; nothing in this method buys anything.
        /// </summary>
        public static void BuyHardCoin(int p_tier) { hardCoinTier = p_tier; }
        public static int zpb() { return hardCoinTier; }

        // The player's and pet's levels and exp when the level started, which the level end page
        // counts up as it shows the rewards; and where the deep sea run stood.
        public static void znz(int p_value) { SetPlayerLevel(p_value); }
        public static int znz() { return GetPlayerLevel(); }
        public static void SetPlayerLevel(int p_value) { PlayerLevel = p_value; }
        /// <summary>
        /// Overloads share a name and differ by argument type only. znf with a bool sets the win,
        /// with a float the start exp and with a list the inside challenges.
        /// </summary>
        public static void znf(float p_value) { SetPlayerExp(p_value); }
        public static void SetPlayerExp(float p_value) { startPlayerExp = p_value; }
        public static float GetPlayerExp() { return startPlayerExp; }
        public static void zoa(int p_value) { SetPetLevel(p_value); }
        public static int zoa() { return GetPetLevel(); }
        public static void SetPetLevel(int p_value) { petLevel = p_value; }
        public static int GetPetLevel() { return petLevel; }
        public static void zng(float p_value) { SetPetExp(p_value); }
        public static void SetPetExp(float p_value) { startPetExp = p_value; }
        public static float GetPetExp() { return startPetExp; }
        public static int GetDeepSeaProgress() { return deepSeaProgress; }
        public static void zob(int p_value) { deepSeaProgress = p_value; }
        public static int zob() { return deepSeaProgress; }

        // Infinite level points: the week's best, the total and what this run gained; the inside
        // world score.
        public static void zoc(int p_value) { weekMaxInfinitePoint = p_value; }
        public static int zoc() { return weekMaxInfinitePoint; }
        public static int zow() { return weekMaxInfinitePoint; }
        public static void zod(int p_value) { totalInfinitePoint = p_value; }
        public static int zod() { return totalInfinitePoint; }
        /// <summary>
        /// GetInfinitePoint reads the same gained value.
        /// </summary>
        public static void zoe(int p_value) { gainedInfinitePoint = p_value; }
        public static int zoe() { return gainedInfinitePoint; }
        public static void zof(int p_value) { insideWorldScore = p_value; }
        public static int zof() { return insideWorldScore; }

        // The rewards the level manager works out when the level ends.
        public static void zng(int p_value) { goldReward = p_value; }
        public static void znh(int p_value) { expReward = p_value; }
        public static void zni(int p_value) { firstClearReward = p_value; }
        public static void znj(int p_value) { pvePoints = p_value; }
        public static int znj() { return pvePoints; }
        public static void znk(int p_value) { endlessScore = p_value; }
        public static void znl(int p_value) { scoreReward = p_value; }
        public static void znm(int p_value) { endlessValue = p_value; }
        // The seed a level design gives the level's random source, drawn independently of it.
        public static int znm() { return LDRandom.abav(); }
        public static void znn(int p_value) { endlessBonus = p_value; }
        public static int znn() { return endlessBonus; }
        public static void zno(int p_value) { levelResultValue = p_value; }
        public static int znx() { return goldReward; }
        public static int zny() { return expReward; }
        /// <summary>
        /// The same field that znx returns.
        /// </summary>
        public static int GetSoftCoinReward() { return goldReward; }
        public static int GetExpReward() { return expReward; }
        public static int GetCommunityContribution() { return pvePoints; }
        public static int GetInfinitePoint() { return gainedInfinitePoint; }
        public static int GetInsideWorldPoint() { return insideWorldScore; }
        public static int GetWorldBossDamage() { return worldBossEscortProgress; }
        public static int GetWorldBossTime() { return worldBossLeftTimeProgress; }
        /// <summary>
        /// True only for a positive buff id.
        /// </summary>
        public static bool HasBuff() { return GetCurrentLevelBuffId() > 0; }
        // The results of the faction (801, 802), carnival (750) and run (500) levels that the
        // level manager writes above, under the names the level end page reads.
        public static int GetFactionBattlePoint() { return levelResultValue; }
        public static int GetCarnivalPoint() { return endlessValue; }
        public static int GetEventPoint() { return endlessScore; }
        // Results the level does not work out itself: the server's answer to the finish packet
        // gives them (0 is no rank).
        private static int petExpReward;
        private static int worldBossPoint;
        private static int insideWorldRank;
        private static int insideWorldCoin;
        private static int runTime;
        private static int eventRank;
        private static int carnivalRank;
        public static int GetPetExpReward() { return petExpReward; }
        public static void SetPetExpReward(int p_value) { petExpReward = p_value; }
        public static int GetWorldBossPoint() { return worldBossPoint; }
        public static int GetInsideWorldRank() { return insideWorldRank; }
        public static int GetInsideWorldCoin() { return insideWorldCoin; }
        public static int GetRunTime() { return runTime; }
        public static int GetEventRank() { return eventRank; }
        public static int GetCarnivalRank() { return carnivalRank; }
        public static void SetWorldBossPoint(int p_value) { worldBossPoint = p_value; }
        public static void SetInsideWorldRank(int p_value) { insideWorldRank = p_value; }
        public static void SetInsideWorldCoin(int p_value) { insideWorldCoin = p_value; }
        public static void SetRunTime(int p_value) { runTime = p_value; }
        public static void SetEventRank(int p_value) { eventRank = p_value; }
        public static void SetCarnivalRank(int p_value) { carnivalRank = p_value; }
        // The opponent or helper a friend fight is started with (the friend detail dialog sets it);
        // the level end page names a helper who is not a friend by it. Its id, level and gear (as its
        // equipment slots hold them) stand as the level's ally until the begin reply gives them; a PvP
        // fight has no begin reply, so its rival is this one (and its result is committed against it).
        private static string levelAnonName;
        /// <summary>
        /// Sets up the helper or rival for a friend fight and keeps the player's character type. Up
        /// to 8 equipment ids are copied into an 8 slot loadout: any beyond that are dropped and
        /// missing ones stay 0. Levels and grades are all 0, and there are no grids or pet. After
        /// InitPlayerAndPetInfo's checks, all zero ids become costume 1001 at level 1, weapon 1 at
        /// level 1 and role 4001. equipmentIds must not be null.
        /// </summary>
        public static void SetLevelAnonInfo(int playerId, int level, int[] equipmentIds, string name)
        {
            levelAnonName = name;
            int[] gear = new int[8];
            Array.Copy(equipmentIds, gear, Math.Min(gear.Length, equipmentIds.Length));
            // playerId goes into the friend slot, so GetFriendId, GetHelperPlayerID and
            // GetCurLevelTeamId all return it.
            InitPlayerAndPetInfo(PlayerCharacterType, level, gear, new int[7], new int[7], null, null, playerId, null);
        }
        public static string GetHelperName() { return levelAnonName; }
        // The player's stamina count and profile border (equipped emblem) as the friend fight
        // started, kept with the level (nothing in the level reads them).
        private static int levelCountDown;
        private static int levelProfileBorder;
        public static void SetLevelCountDown(int p_value) { levelCountDown = p_value; }
        public static void SetLevelProfileBorder(int p_value) { levelProfileBorder = p_value; }
        /// <summary>
        /// zom and zol write the two world boss progress values that GetWorldBossDamage and
        /// GetWorldBossTime read.
        /// </summary>
        public static void zom(int p_value) { worldBossEscortProgress = p_value; }
        public static void zol(int p_value) { worldBossLeftTimeProgress = p_value; }
        public static int zpd() { return worldBossEscortProgress; }
        public static int zpc() { return worldBossLeftTimeProgress; }

        // The level design's warnings, boss time and tuning values.
        public static bool aqiv() { return wingmanHot > 0f; }
        /// <summary>
        /// Sets hotDeployOn. aqiv does not read that flag and depends only on wingmanHot.
        /// </summary>
        public static void aqig() { hotDeployOn = true; }
        public static void znh(float p_value) { wingmanHot = p_value; }
        public static void zni(float p_value) { infiniteEnergy = p_value; }
        public static void zoi(int p_value) { powerWarningRed = p_value; }
        public static void zoj(int p_value) { powerWarningOrange = p_value; }
        public static void zok(int p_value) { bossTime = p_value; }
        public static void znj(float p_value) { maxPower = p_value; }
        public static void znk(float p_value) { maxSecondBulletLength = p_value; }
        public static void znl(float p_value) { minSecondBulletLength = p_value; }
        public static void znm(float p_value) { powerRetainPercent = p_value; }
        public static void znn(float p_value) { friendHasHeartBrokenRate = p_value; }
        public static void zno(float p_value) { unParticularActionBase = p_value; }
        public static void znp(float p_value) { minDistForUnParticularAction = p_value; }
        public static void znq(float p_value) { maxDistForUnParticularAction = p_value; }
        public static void znr(float p_value) { distRatioForUnParticularAction = p_value; }
        public static void zns(float p_value) { listAmeliorationRate = p_value; }
        public static void znt(float p_value) { battleListAmeliorationRate = p_value; }
        public static void znu(float p_value) { sourceOfExplosiveBomb = p_value; }
        public static void znv(float p_value) { sourceOfPterodactyl = p_value; }
        public static void znw(float p_value) { sourceOfParasite = p_value; }
        public static void znx(float p_value) { sourceOfDecommissionedLand = p_value; }
        public static void zny(float p_value) { sourceOfAbandonedRobot = p_value; }

        // The drops the server gave the level, and the items that replace the level data's own.
        public static int[] aqhs() { return serverDropIds; }
        public static int[] aqib() { return serverDropCounts; }
        public static int[] aqif() { return serverDropLevels; }
        public static int[] aqil() { return replacedItems; }
	}
}
