/*
 * Reads the inside world settings from JSON and tab-separated tables into static fields, and swaps
 * map level records for their world-line versions. Load reads the main config, then runs
 * LoadBranches, LoadChallengeData and LoadWorldData in that order; the last two do nothing unless
 * InsideWorldGeneralLogic.IsInsideWorldBuffOn() is true. GetMapData reads battle time, rank
 * thresholds and per-level requirements from the same config asset and is called on its own.
 * ApplyWorldData and RestoreWorldData rewrite entries of MapGeneralLogicV2's level dictionary from
 * the world-line table, so LoadWorldData must have filled that table first.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Settings for one world line, filled by LoadBranches from one entry of the config's Branchs
    /// array and found by GetBranch through WorldLineId.
    /// </summary>
    public class InsideWorldConfigDataBranch
    {
        public int WorldLineId;
        public int ResetInfiniteCost;
        public float ExpRatio;
        public float SoftCoinRatio;
        public float InfiniteRatioMultiple;
        public int InfiniteCostumeLimit;
        public int InfiniteWeaponLimit;
        public int InfiniteSkillLimit;
        public SafeFloat InfinitePointRatio;

        /// <summary>
        /// These lists have one element per entry of the matching JSON array, in file order.
        /// </summary>
        public SafeList<int> InfiniteMapIds;
        public SafeList<int> InfiniteModes;
        public SafeList<int> InfiniteHadLevelAdds;
        
        public SafeList<int> InfiniteEnvs;
        public SafeList<int> StageUnlockCounts;
    }
    
    public class InsideWorldConfigData
    { 
        /// <summary>
        /// World-line level records from InsideWorldData. It stays null until LoadWorldData runs
        /// with the buff on, and FindWorldMetaData needs it filled.
        /// </summary>
        private static List<InsideWorldMetaData> worldMetaData;

        /// <summary>
        /// Has GetMaxStageMapSourceIndex() + 1 entries, six with the shown return value, read from
        /// the config's STEGE_MAP_SOURCE_ID array.
        /// </summary>
        public static int[] StageMapSourceIds;
        
        public static int MinLevel;
        
        public static int CanSeeLevel;

        /// <summary>
        /// Indexed by each challenge's own id, not by its row position in the table.
        /// </summary>
        public static SafeList<InsideChallengeItem> ChallengeItems;

        public static List<int> InfiniteIconSplits;

        public static List<float> ChallengeCompleteRatios;

        public static bool UseLevelEncounter;

        /// <summary>
        /// One branch per entry of the Branchs array, in file order; GetBranch returns the first
        /// with a matching world line.
        /// </summary>
        public static SafeList<InsideWorldConfigDataBranch> Branches;

        /// <summary>
        /// KInitBattleTime and KInitReqLevelDifficulty are set only by GetMapData, not by Load.
        /// </summary>
        public static int KInitBattleTime;

        public static int KInitReqLevelDifficulty;

        /// <summary>Level ids at which the per-challenge rank list index goes up by one, ascending.</summary>
        public static List<int> kPerChlRankThresh = new List<int>();

        /// <summary>
        /// Requirement rows keyed by CHALLENGE_LEVEL. GetMapData replaces the whole dictionary on
        /// each call.
        /// </summary>
        private static Dictionary<int, InsideWorldLevelReqData> levelReqData = new Dictionary<int, InsideWorldLevelReqData>();

        /// <summary>
        /// Reads the battle time, the required difficulty, the rank thresholds and each challenge
        /// level's requirement row from the config table.
        /// </summary>
        public static void GetMapData()
        {
            TextAsset asset = AssetBundleData.aaj("Data/InsideWorldConfigData") as TextAsset;
            JSONNode root = JSON.Parse(asset.text);
            KInitBattleTime = root["INIT_BATTLE_TIME"].AsInt;
            KInitReqLevelDifficulty = root["INIT_REQ_LEVEL_DIFFICULTY"].AsInt;
            // The list and the dictionary are built anew rather than appended to, so a second call
            // does not add to the first call's values.
            kPerChlRankThresh = new List<int>();
            for (int index = 0; index < root["PER_CHL_RANK_THRESH"].Count; index++)
            {
                kPerChlRankThresh.Add(root["PER_CHL_RANK_THRESH"][index].AsInt);
            }
            levelReqData = new Dictionary<int, InsideWorldLevelReqData>();
            for (int index = 0; index < root["LEVEL_REQ"].Count; index++)
            {
                JSONNode node = root["LEVEL_REQ"][index];
                InsideWorldLevelReqData data = new InsideWorldLevelReqData();
                data.KReqLevelDifficulty = node["REQ_LEVEL_DIFFICULTY"].AsInt;
                data.KReqStageValue = node["REQ_STAGE_VALUE"].AsInt;
                data.KReqEliteValue = node["REQ_ELITE_VALUE"].AsInt;
                data.KReqBossValue = node["REQ_BOSS_VALUE"].AsInt;
                data.KStageSkillCntReqValue = new SafeFloat(node["STAGE_SKILL_CNT_REQ_VALUE"].AsFloat);
                data.KRankTarget = new List<int>();
                for (int i = 0; i < node["RANK_TARGET"].Count; i++)
                {
                    data.KRankTarget.Add(node["RANK_TARGET"][i].AsInt);
                }
                data.KStageRankTarget = new List<int>();
                for (int i = 0; i < node["STAGE_RANK_TARGET"].Count; i++)
                {
                    data.KStageRankTarget.Add(node["STAGE_RANK_TARGET"][i].AsInt);
                }
                // When two rows share a CHALLENGE_LEVEL, the later row overwrites the earlier one.
                levelReqData[node["CHALLENGE_LEVEL"].AsInt] = data;
            }
        }

        /// <summary>The requirement row of a challenge level, or null when the table has none.</summary>
        public static InsideWorldLevelReqData GetLevelMetaReqDataAt(int level)
        {
            InsideWorldLevelReqData data;
            // TryGetValue keeps an unknown level from throwing; callers must handle the null.
            return levelReqData.TryGetValue(level, out data) ? data : null;
        }

        public static void Load()
        {
            TextAsset asset = AssetBundleData.aaj("Data/InsideWorldConfigData") as TextAsset;
            JSONNode root = JSON.Parse(asset.text);
            // The IS_ENABLE flag is handed to InsideWorldGeneralLogic before the challenge and
            // world tables are loaded, and those loaders check IsInsideWorldBuffOn() before
            // reading anything.
            bool isEnabled = root["IS_ENABLE"].AsBool;
            MinLevel = root["MIN_LEVEL"].AsInt;
            CanSeeLevel = root["CAN_SEE_LEVEL"].AsInt;
            UseLevelEncounter = root["USE_LEVEL_ENCOUNTER"].AsBool;
            InsideWorldGeneralLogic.zdo(isEnabled);
            InsideWorldGeneralLogic.SetBufferAttribEffectedByLevelDiff(isEnabled);
            // Only the first six entries (indexes 0 to 5) are read, however many the array holds.
            int count = GetMaxStageMapSourceIndex() + 1;
            StageMapSourceIds = new int[count];
            for (int index = 0; index < count; index++)
            {
                StageMapSourceIds[index] = root["STEGE_MAP_SOURCE_ID"][index].AsInt;
            }
            count = root["INSIDE_INFINITE_ICON_SPLIT"].Count;
            InfiniteIconSplits = new List<int>();
            for (int index = 0; index < count; index++)
            {
                InfiniteIconSplits.Add(root["INSIDE_INFINITE_ICON_SPLIT"][index].AsInt);
            }
            count = root["CHALLENGES_COMPLETE_RATIO"].Count;
            ChallengeCompleteRatios = new List<float>();
            for (int index = 0; index < count; index++)
            {
                ChallengeCompleteRatios.Add(root["CHALLENGES_COMPLETE_RATIO"][index].AsFloat);
            }
            // Branches are loaded whatever the flag says. The two table loaders after it may
            // return early and leave their earlier data in place.
            LoadBranches(root);
            LoadChallengeData();
            LoadWorldData();
            return;
        }

        private static void LoadBranches(JSONNode root)
        {
            // The key is spelled Branchs, as in the table.
            int branchCount = root["Branchs"].Count;
            Branches = new SafeList<InsideWorldConfigDataBranch>();
            int branchIndex;
            int index;
            for (branchIndex = 0; branchIndex < branchCount; branchIndex++)
            {
                JSONNode node = root["Branchs"][branchIndex];
                InsideWorldConfigDataBranch branch = new InsideWorldConfigDataBranch();
                branch.WorldLineId = node["WORLD_LINE_ID"].AsInt;
                branch.ResetInfiniteCost = node["RESET_INFINITE_COST"].AsInt;
                branch.ExpRatio = node["WORLD_LINE_EXP_RATIO"].AsFloat;
                branch.SoftCoinRatio = node["WORLD_LINE_SOFT_COIN_RATIO"].AsFloat;
                branch.InfiniteRatioMultiple = node["WORLD_LINE_INFINITE_RATIO_MULTIPLE"].AsFloat;
                branch.InfiniteCostumeLimit = node["WORLD_LINE_INFINITE_COSTUME_LIMIT"].AsInt;
                branch.InfiniteWeaponLimit = node["WORLD_LINE_INFINITE_WEAPON_LIMIT"].AsInt;
                branch.InfiniteSkillLimit = node["WORLD_LINE_INFINITE_SKILL_LIMIT"].AsInt;
                branch.InfinitePointRatio = new SafeFloat(node["WORLD_LINE_INFINITE_POINT_RATIO"].AsFloat);
                int count = node["INSIDE_INFINITE_MAP_ID"].Count;
                branch.InfiniteMapIds = new SafeList<int>(count);
                for (index = 0; index < count; index++)
                {
                    branch.InfiniteMapIds[index] = node["INSIDE_INFINITE_MAP_ID"][index].AsInt;
                }
                count = node["INSIDE_INFINITE_MODE"].Count;
                branch.InfiniteModes = new SafeList<int>(count);
                for (index = 0; index < count; index++)
                {
                    branch.InfiniteModes[index] = node["INSIDE_INFINITE_MODE"][index].AsInt;
                }
                count = node["INSIDE_INFINITE_HADLEVEL_ADD"].Count;
                branch.InfiniteHadLevelAdds = new SafeList<int>(count);
                for (index = 0; index < count; index++)
                {
                    branch.InfiniteHadLevelAdds[index] = node["INSIDE_INFINITE_HADLEVEL_ADD"][index].AsInt;
                }
                count = node["INSIDE_INFINITE_ENV"].Count;
                branch.InfiniteEnvs = new SafeList<int>(count);
                for (index = 0; index < count; index++)
                {
                    branch.InfiniteEnvs[index] = node["INSIDE_INFINITE_ENV"][index].AsInt;
                }
                count = node["INSIDE_STAGE_UNLOCK_SNUM"].Count;
                branch.StageUnlockCounts = new SafeList<int>(count);
                for (index = 0; index < count; index++)
                {
                    branch.StageUnlockCounts[index] = node["INSIDE_STAGE_UNLOCK_SNUM"][index].AsInt;
                }
                Branches.Add(branch);
            }
            return;
        }
        
        /// <summary>
        /// Parses InsideWorldData, a tab-separated table whose first line is a header, into
        /// worldMetaData. Reading stops at the first empty line. For the lines header, A, B, empty,
        /// C, the scan stops at index 3, lastLine is 2, and only A and B are parsed. Without an
        /// empty line, every line after the header is parsed.
        /// </summary>
        public static void LoadWorldData()
        {
            if (!InsideWorldGeneralLogic.IsInsideWorldBuffOn())
            {
                return;
            }
            worldMetaData = new List<InsideWorldMetaData>();
            int lineIndex;
            int index;
            TextAsset asset = AssetBundleData.aaj("Data/InsideWorldData") as TextAsset;
            // Splits on the newline character only, so a line ending in a carriage return keeps it
            // in its last column.
            string[] lines = asset.text.Split("\n"[0]);
            for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                if (lines[lineIndex].Length < 1)
                {
                    break;
                }
            }
            int lastLine = lineIndex - 1;
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict();
            for (lineIndex = 1; lineIndex <= lastLine; lineIndex++)
            {
                string[] columns = lines[lineIndex].Split("\t"[0]);
                int id = int.Parse(columns[0]);
                int worldLineId = int.Parse(columns[1]);
                int levelId = int.Parse(columns[2]);
                int chapterId = int.Parse(columns[3]);
                int difficulty = int.Parse(columns[4]);
                int staminaCost = int.Parse(columns[5]);
                int unlockLevel = int.Parse(columns[6]);
                int rewardExp = int.Parse(columns[7]);
                int rewardCoin = int.Parse(columns[8]);
                string levelName = columns[9];
                int monsterLevel = int.Parse(columns[10]);
                int dropCount = int.Parse(columns[11]);
                // Drops take dropCount columns starting at column 12. The map position is read
                // from column 16, so at most four drops fit.
                List<int> drops = new List<int>(dropCount);
                for (index = 0; index < dropCount; index++)
                {
                    drops.Add(int.Parse(columns[12 + index]));
                }
                Vector2 mapPosition = new Vector2(int.Parse(columns[16]), int.Parse(columns[17]));
                List<int> previousLevels = new List<int>();
                // Columns 18 to 20 hold up to three preceding level ids; zero or negative values
                // mean no link and are left out.
                for (index = 0; index < 3; index++)
                {
                    if (int.Parse(columns[18 + index]) > 0)
                    {
                        previousLevels.Add(int.Parse(columns[18 + index]));
                    }
                }
                int sceneId = int.Parse(columns[21]);
                // Columns 22 to 36 and column 39 are not read.
                int bgmId = int.Parse(columns[37]);
                int envId = int.Parse(columns[38]);
                int maxStars = int.Parse(columns[40]);
                // Every row's level id must be in the map's level dictionary, or the indexer
                // throws KeyNotFoundException. The new record is built from that map level and
                // then given the row's values through the setters below.
                InsideWorldMetaData metaData = new InsideWorldMetaData(levels[levelId], id, worldLineId, chapterId, previousLevels, sceneId);
                metaData.zhl(0, monsterLevel);
                metaData.zfv(difficulty);
                metaData.zhh(0, staminaCost);
                metaData.zhh(unlockLevel);
                metaData.zhi(rewardExp);
                metaData.zhj(0, rewardCoin);
                metaData.zhh(levelName);
                metaData.zhh(0, drops);
                metaData.zhh(mapPosition);
                metaData.zhr(0, 0);
                metaData.zfx(bgmId);
                metaData.SetUserScore(envId);
                metaData.zhk(0, maxStars);
                worldMetaData.Add(metaData);
            }
            return;
        }

        /// <summary>
        /// Parses InsideChallengeData the same way as LoadWorldData: a header first, and reading
        /// stops at the first empty line.
        /// </summary>
        public static void LoadChallengeData()
        {
            if (!InsideWorldGeneralLogic.IsInsideWorldBuffOn())
            {
                return;
            }
            TextAsset asset = AssetBundleData.aaj("Data/InsideChallengeData") as TextAsset;
            string[] lines = asset.text.Split("\n"[0]);
            int lineIndex = 0;
            for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                if (lines[lineIndex].Length < 1)
                {
                    break;
                }
            }
            int lastLine = lineIndex - 1;
            // The list is created with a count of lastLine + 1, the header plus the rows, and each
            // item is stored at its id. Ids should therefore lie below that count: a header and
            // three rows give a count of 4, with room for ids 0 to 3.
            ChallengeItems = new SafeList<InsideChallengeItem>(lastLine + 1);
            for (lineIndex = 1; lineIndex <= lastLine; lineIndex++)
            {
                string[] columns = lines[lineIndex].Split("\t"[0]);
                int id = int.Parse(columns[0]);
                int type = int.Parse(columns[1]);
                int target = int.Parse(columns[2]);
                int reward = int.Parse(columns[3]);
                string description = columns[4];
                int param = int.Parse(columns[5]);
                ChallengeItems[id] = new InsideChallengeItem(id, type, target, reward, description, param);
            }
            return;
        }

        /// <summary>
        /// Visits every level id from MapGeneralLogicV2.aqkw() whose level passes aqgr() or aqhm()
        /// and looks up the current world line's record for it. It stores a new record in the map's
        /// level dictionary, built on the map level and given the world-line record's values.
        /// </summary>
        public static void ApplyWorldData()
        {
            int worldLineId = InsideWorldGeneralLogic.GetCurrentWorldLine();
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict();
            List<int> levelIds = MapGeneralLogicV2.aqkw();
            // The loop walks the separate id list, not the dictionary, so writing to the
            // dictionary inside it does not break the enumeration.
            foreach (int levelId in levelIds)
            {
                // The indexer throws if an id in the list has no dictionary entry; the null check
                // only covers entries stored as null.
                LevelMetaDataV2 level = levels[levelId];
                if (level != null)
                {
                    if (level.aqgr() || level.aqhm())
                    {
                        InsideWorldMetaData source = FindWorldMetaData(worldLineId, level.zhh());
                        if (source != null)
                        {
                            InsideWorldMetaData copy = InsideWorldMetaData.ReplaceOrNewInsideWorldMetaData(level, source.GetInitLifeTime(), worldLineId, source.zfv(), source.GetChallengeIdList(), source.GetInitialFreeRelive());
                            copy.zfv(source.zfx());
                            copy.zhh(0, source.GetForceState(0));
                            copy.zhh(source.zhk());
                            copy.zhi(source.zhl());
                            copy.zhj(0, source.zhj(0));
                            copy.zhh(source.aqgk());
                            copy.zhh(0, source.GetPossibleStarTotalScore(0));
                            copy.zhh(source.GetPosition());
                            copy.zfx(source.GetNumberOfExtraRelives());
                            copy.SetUserScore(source.GetUserScore());
                            copy.zhl(0, source.zhl(0));
                            copy.zhk(0, source.zhk(0));
                            // The entry is written under level.zhh(), the id used for the lookup
                            // above.
                            levels[level.zhh()] = copy;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Walks the same levels as ApplyWorldData but builds each replacement from the stored
        /// world-line record itself, not from the current map level. It copies none of the other
        /// fields and only calls zhr(0, 0) on it.
        /// </summary>
        public static void RestoreWorldData()
        {
            int worldLineId = InsideWorldGeneralLogic.GetCurrentWorldLine();
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict();
            List<int> levelIds = MapGeneralLogicV2.aqkw();
            foreach (int levelId in levelIds)
            {
                LevelMetaDataV2 level = levels[levelId];
                if (level != null)
                {
                    if (level.aqgr() || level.aqhm())
                    {
                        InsideWorldMetaData source = FindWorldMetaData(worldLineId, level.zhh());
                        if (source != null)
                        {
                            InsideWorldMetaData copy = InsideWorldMetaData.ReplaceOrNewInsideWorldMetaData(source, source.GetInitLifeTime(), worldLineId, source.zfv(), source.GetChallengeIdList(), source.GetInitialFreeRelive());
                            copy.zhr(0, 0);
                            levels[level.zhh()] = copy;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Linear search for the first record whose GetReliveCost() equals the world line id and
        /// whose zhh() equals the level id; returns null when none match. Needs worldMetaData to
        /// have been filled by LoadWorldData.
        /// </summary>
        private static InsideWorldMetaData FindWorldMetaData(int worldLineId, int levelId)
        {
            foreach (InsideWorldMetaData metaData in worldMetaData)
            {
                if (metaData.GetReliveCost() == worldLineId)
                {
                    if (metaData.zhh() == levelId)
                    {
                        return metaData;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Fixed at 5. This makes StageMapSourceIds six entries long and is also what
        /// GetConfigCount and GetMaxLevelcount return.
        /// </summary>
        public static int GetMaxStageMapSourceIndex()
        {
            return 5;
        }

        // The names the map and level end page use: the inside world's last page (map) index, the
        // map source of each page, and the point ratio by the number of challenges met.
        public static int GetConfigCount() { return GetMaxStageMapSourceIndex(); }
        public static int GetMaxLevelcount() { return GetMaxStageMapSourceIndex(); }
        public static int[] insideWorldMapIDToConfigIndex { get { return StageMapSourceIds; } }
        public static List<float> ChallengeCount2Ratio { get { return ChallengeCompleteRatios; } }

        /// <summary>
        /// Returns the first branch with the given world line id, or null; needs Load to have
        /// filled Branches.
        /// </summary>
        public static InsideWorldConfigDataBranch GetBranch(int worldLineId)
        {
            int count = Branches.Count;
            for (int index = 0; index < count; index++)
            {
                if (Branches[index].WorldLineId == worldLineId)
                {
                    return Branches[index];
                }
            }
            return null;
        }
    }
}
