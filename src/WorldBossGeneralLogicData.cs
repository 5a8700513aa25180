/*
 * Loads world boss settings from four data assets and answers lookups on them. A JSON object
 * supplies the flags and limits. Tab-separated files supply boss level ranges, rank damage bands
 * with a medal column and reward-probability columns, and drop lists per rank, cycle and group.
 * load must run before any lookup that reads the arrays or the drop dictionary, since these stay
 * null until it fills them. Rank lookups turn a damage share into a 0-based rank index, reward
 * lookups pair that index with a 1-based boss level cycle, and drop lookups pack rank, cycle and
 * group into one integer key.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One drop entry: the item id and its probability value, both parsed as integers from the drop
    /// data.
    /// </summary>
    public class WorldBossDropItem
    {
        public int itemId;
        public int probability;
    }

    public class WorldBossGeneralLogicData
    {
        /// <summary>
        /// Text 10813 holds the #( and #) markers that getRewardFormatText replaces; text 10820
        /// holds the #1 and #2 placeholders filled by getBossLevelText.
        /// </summary>
        private const int REWARD_FORMAT_TEXT_ID = 10813;
        public const int BOSS_LEVEL_TEXT_ID = 10820;

        // MISC
        /// <summary>
        /// Enabled
        /// </summary>
        public static bool enabled;
        /// <summary>
        /// MinLevel
        /// </summary>
        public static int levelLimit;
        /// <summary>
        /// PerFormFightLimit
        /// </summary>
        public static int performFightLimit;
        /// <summary>
        /// Both counts exclude the header line of their data file and are set only by load.
        /// </summary>
        public static int bossCount;
        public static int rankCount;
        /// <summary>
        /// RefreshDuration
        /// </summary>
        public static float refreshDuration;
        /// <summary>
        /// ReviveLimit
        /// </summary>
        public static int reviveLimit;
        /// <summary>
        /// DamageThreshold
        /// </summary>
        public static int damageThreshold;
        /// <summary>
        /// Total combat time
        /// </summary>
        public static int fightTime;
        /// <summary>
        /// ExpRatio
        /// </summary>
        public static float expRatio;
        /// <summary>
        /// GoldRatio
        /// </summary>
        public static float goldRatio;
        // RANK
        public static int[] rankBoundMin;
        /// <summary>
        /// Indexed by 0-based rank; a maximum of int.MaxValue marks a rank with no upper bound.
        /// Each rankRewardProb row has bossCount + 1 entries, indexed 1-based by boss level cycle,
        /// with slot 0 left at 0.
        /// </summary>
        public static int[] rankBoundMax;
        public static int[] rankMedal;
        public static List<int[]> rankRewardProb;
        
        /// <summary>
        /// Keyed by computeIndex(rank level cycle, cycle, group) and filled only by load.
        /// </summary>
        private static Dictionary<int, List<WorldBossDropItem>> s_RankLevelCycleRarityDrops;
        // GROUP
        private static int[] bossMinLevel;
        /// <summary>
        /// Indexed 1-based by boss level cycle; slot 0 stays 0.
        /// </summary>
        private static int[] bossMaxLevel;

        /// <summary>
        /// Each tab-separated file is read as one header line followed by data rows up to the first
        /// empty line. Rows are counted first so the arrays can be sized before parsing. An
        /// unparsable field throws partway through, leaving the sections already read filled.
        /// </summary>
        public static void load()
        {
            string[] array;
            // misc
            var textAsset = AssetBundleData.Load("Data/WorldBossMiscData") as TextAsset;
            var jsonNode = JSON.Parse(textAsset.text);
            enabled = jsonNode["Enabled"].AsBool;
            levelLimit = jsonNode["MinLevel"].AsInt;
            performFightLimit = jsonNode["PerFormFightLimit"].AsInt;
            // RefreshDuration is read as an integer and stored in a float.
            refreshDuration = jsonNode["RefreshDuration"].AsInt;
            reviveLimit = jsonNode["ReviveLimit"].AsInt;
            damageThreshold = jsonNode["DamageThreshold"].AsInt;
            fightTime = jsonNode["FightTime"].AsInt;
            expRatio = jsonNode["ExpRatio"].AsFloat;
            goldRatio = jsonNode["GoldRatio"].AsFloat;

            // group 
            textAsset = AssetBundleData.Load("Data/WorldBossGroupData") as TextAsset;
            // Counts lines up to the first empty one. Example: a header, three rows and a final
            // newline split into five strings, the fifth empty, so num stops at 4 and bossCount
            // becomes 3. Without an empty line, num reaches array.Length.
            array = textAsset.text.Split('\n');
            int num = 0;
            while(num < array.Length)
            {
                if(array[num].Length < 1)
                {
                    break;
                }
                num++;
            }

            bossCount = num - 1;
            bossMinLevel = new int[bossCount + 1];
            bossMaxLevel = new int[bossCount + 1];

            num = 1;
            while(num <= bossCount)
            {
                var array2 = array[num].Split('\t');
                bossMinLevel[num] = int.Parse(array2[0]);
                bossMaxLevel[num] = int.Parse(array2[1]);
                num++;
            }
            // rank
            textAsset = AssetBundleData.Load("Data/WorldBossRankData") as TextAsset;
            array = textAsset.text.Split('\n');
            var num3 = 0;
            while(num3 < array.Length)
            {
                if(array[num3].Length < 1)
                {
                    break;
                }
                num3++;
            }

            // Rows are counted as in the group file. The rank rows are sized from bossCount, so
            // the group file must be read first, and each rank row needs 3 + bossCount columns.
            rankCount = num3 - 1;
            rankBoundMin = new int[rankCount];
            rankBoundMax = new int[rankCount];
            rankMedal = new int[rankCount];
            rankRewardProb = new List<int[]>();
            num3 = 0;
            int[] item;
            while(num3 < rankCount)
            {
                var array2 = array[num3 + 1].Split('\t');
                rankBoundMin[num3] = int.Parse(array2[0]);
                rankBoundMax[num3] = int.Parse(array2[1]);
                // A negative maximum in the data means the rank has no upper bound.
                if(rankBoundMax[num3] < 0)
                {
                    rankBoundMax[num3] = int.MaxValue;
                }
                rankMedal[num3] = int.Parse(array2[2]);
                item = new int[bossCount + 1];
                num = 0;
                while(num < bossCount)
                {
                    // Column num + 3 goes into slot num + 1; with bossCount 3, columns 3, 4 and 5
                    // fill slots 1, 2 and 3.
                    item[num + 1] = int.Parse(array2[num + 3]);
                    num++;
                }

                rankRewardProb.Add(item);
                num3++;
            }

            // drops
            textAsset = AssetBundleData.Load("Data/WorldBossDropData") as TextAsset;
            array = textAsset.text.Split('\n');
            var num4 = 0;
            int i;
            for(i = 0; i < array.Length; i++)
            {
                if(array[i].Length < 1)
                {
                    break;
                }
            }

            // num4 is the number of data rows after the header, counted the same way.
            num4 = i - 1;
            s_RankLevelCycleRarityDrops = new Dictionary<int, List<WorldBossDropItem>>();
            for(num = 0; num < num4; num++)
            {
                var array2 = array[num + 1].Split('\t');
                // Column 0 passes through WorldBossGeneralLogic.getRankLevelCycle before it
                // becomes the rank part of the key. Column 1 is the cycle, column 2 the group and
                // column 4 the item count. Columns 3 and 5, and the last two columns of each item
                // block, are not read.
                var rankLevelCycle = WorldBossGeneralLogic.getRankLevelCycle(int.Parse(array2[0]));
                var item2 = int.Parse(array2[1]);
                var group = int.Parse(array2[2]);
                var num6 = int.Parse(array2[4]);
                // A later row with the same key replaces the earlier list instead of adding to it.
                s_RankLevelCycleRarityDrops[computeIndex(rankLevelCycle, item2, group)] = new List<WorldBossDropItem>();
                var list2 = s_RankLevelCycleRarityDrops[computeIndex(rankLevelCycle, item2, group)];
                for(i = 0; i < num6; i++)
                {
                    var item3 = new WorldBossDropItem();
                    // Item i occupies a four-column block starting at column 6 + 4i: item 0 reads
                    // columns 6 and 7, and item 1 reads columns 10 and 11.
                    item3.itemId         = int.Parse(array2[6 + i * 4]);
                    item3.probability = int.Parse(array2[7 + i * 4]);
                    list2.Add(item3);
                }
            }
        }

        public static string getRewardFormatText()
        {
            // Wraps the text between #( and #) in a color tag built from the rarity 5 hex color;
            // "#(x#)" becomes "<color=#...>x</color>".
            var str = LocalizationGeneralLogicData.getText(REWARD_FORMAT_TEXT_ID);
            str = str.Replace("#(", string.Format("<color=#{0}>", CommonMenuUIData.getColorHexByRarity(CommonMenuUIData.Rarity_5)));
            str = str.Replace("#)", "</color>");
            return str;
        }

        /// <summary>
        /// Returns the 0-based rank whose percentage range holds the damage percentage, or
        /// rankCount when no damage was dealt or no range matches. When ranges overlap, the last
        /// match wins. Example: 2500 damage on 10000 hp gives rate 25. accDamage * 100 is computed
        /// as a long.
        /// </summary>
        public static int calculateRankLevelCycle(int accDamage, int totalHp)
        {
            // Treating zero hp as 1 keeps the division below from throwing; the rate then becomes
            // accDamage * 100.
            if(totalHp == 0)
            {
                totalHp = 1;
            }

            if(accDamage == 0)
            {
                return rankCount;
            }

            var rate = (long)accDamage * 100 / totalHp;
            var result = rankCount;
            for(var i = 0; i < rankCount; i++)
            {
                if(rate <= rankBoundMax[i] && rate >= rankBoundMin[i])
                {
                    result = i;
                }
            }

            return result;
        }

        public static int calculateRankRewardProb(int accDamage, int totalHp, int bossLevelCycle, bool formerRank)
        {
            // With formerRank set, the row one rank index lower is read, clamped at 0; an
            // unmatched rank (rankCount) therefore reads the last row. Example: rankCount 4 and
            // zero damage give 4, so row 3 is read. Without formerRank, an unmatched rank returns
            // 0. bossLevelCycle picks the 1-based column.
            var rankLevelCycle = calculateRankLevelCycle(accDamage, totalHp);
            if(formerRank)
            {
                return rankRewardProb[Mathf.Max(0, rankLevelCycle - 1)][bossLevelCycle];
            }
            if(rankLevelCycle != rankCount)
            {
                return rankRewardProb[rankLevelCycle][bossLevelCycle];
            }
            return 0;
        }

        public static int[] calculateRankLevelGroupDrops(int rankLevelCycle, int cycle, int group)
        {
            // Returns the item ids in file order, or an empty array when the key has no list.
            var key = computeIndex(rankLevelCycle, cycle, group);
            if(s_RankLevelCycleRarityDrops.ContainsKey(key))
            {
                var list = s_RankLevelCycleRarityDrops[key];
                var result = new int[list.Count];
                var i = 0;
                while(i < list.Count)
                {
                    result[i] = list[i].itemId;
                    i++;
                }

                return result;
            }
            return new int[0];
        }

        public static int[] calculateRankLevelGroupDropProbs(int rankLevelCycle, int cycle, int group)
        {
            // This indexes the dictionary directly, so a key with no list throws
            // KeyNotFoundException. The probabilities line up index for index with the ids from
            // calculateRankLevelGroupDrops.
            var list = s_RankLevelCycleRarityDrops[computeIndex(rankLevelCycle, cycle, group)];
            var result = new int[list.Count];
            var i = 0;
            while(i < list.Count)
            {
                result[i] = list[i].probability;
                i++;
            }

            return result;
        }

        private static int computeIndex(int rankLevelCycle, int cycle, int group)
        {
            // Example: rank 2, cycle 3 and group 5 give 2305. Keys stay distinct only while group
            // is below 100 and cycle below 10; (0, 1, 0) and (0, 0, 100) both give 100.
            return rankLevelCycle * 1000 + cycle * 100 + group;
        }

        public static int getBossMinLevel(int bossLevelCycle)
        {
            return bossMinLevel[bossLevelCycle];
        }

        public static int getBossMaxLevel(int bossLevelCycle)
        {
            return bossMaxLevel[bossLevelCycle];
        }

        public static int getBossLevelCycle(int bossLevel)
        {
            // Returns the first 1-based cycle whose inclusive range holds the level, or 0 when
            // none does; getBossMinLevel(0) and getBossMaxLevel(0) then return 0.
            var i = 1;
            while(i <= bossCount)
            {
                if(bossLevel >= bossMinLevel[i] && bossLevel <= bossMaxLevel[i])
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        public static string getBossLevelText(int bossLevelCycle)
        {
            // Fills #1 and #2 in text 10820 with the cycle's minimum and maximum level.
            var result = LocalizationGeneralLogicData.getText(BOSS_LEVEL_TEXT_ID).Replace("#1", getBossMinLevel(bossLevelCycle).ToString()).Replace("#2", getBossMaxLevel(bossLevelCycle).ToString());

            return result;
        }

        // The names callers use for the members above.
        public static string GetCDTextIDByGroup(int bossLevelCycle) { return getBossLevelText(bossLevelCycle); }
        /// <summary>
        /// Returns the same boss level range text as GetCDTextIDByGroup.
        /// </summary>
        public static string GetItemName(int bossLevelCycle) { return getBossLevelText(bossLevelCycle); }
        public static int[] GetDropEquipmentIDs(int rankLevelCycle, int cycle, int group) { return calculateRankLevelGroupDrops(rankLevelCycle, cycle, group); }
        /// <summary>One reward description serves both boss types.</summary>
        public static string GetBossRewardDesc(int worldBossType) { return getRewardFormatText(); }

        /// <summary>
        /// The first world boss level (300 the fox, then 310 the mirror) that is open or cleared in
        /// the slot of the difficulty (difficulty 1 is slot 0, none counts as 1); 0 when neither is.
        /// </summary>
        public static int GetFirstUnlockBossIdWithDifficulty(int difficulty)
        {
            // Example: difficulty 0 or 1 gives slot 0, and difficulty 3 gives slot 2.
            int slot = Mathf.Max(difficulty, 1) - 1;
            Dictionary<int, LevelMetaDataV2> levels = MapGeneralLogicV2.GetMetaDataDict();
            foreach (int levelId in new int[] { 300, 310 })
            {
                // The key and null checks run first, so a level absent from the dictionary is
                // skipped before aqhg or aqhf is called.
                if (levels.ContainsKey(levelId) && levels[levelId] != null && (levels[levelId].aqhg(slot) || levels[levelId].aqhf(slot)))
                {
                    return levelId;
                }
            }
            return 0;
        }
        /// <summary>
        /// Runs load; call it before any lookup that reads the loaded arrays or drops.
        /// </summary>
        public static void InitInstanceCacheData() { load(); }
        public static bool WorldBossOpen { get { return enabled; } }
        public static int NEEDED_LEVEL { get { return levelLimit; } }
        /// <summary>
        /// LuckyVehimum returns performFightLimit.
        /// </summary>
        public static int LuckyVehimum { get { return performFightLimit; } }
        public static float RequestInterval { get { return refreshDuration; } }
        /// <summary>
        /// MAX_DEAD_COUNT and MaxReviveCnt both return reviveLimit.
        /// </summary>
        public static int MAX_DEAD_COUNT { get { return reviveLimit; } }
        public static int MaxReviveCnt { get { return reviveLimit; } }
        public static int WORLD_BOSS_BATTLE_TIME { get { return fightTime; } }
        /// <summary>
        /// Returns damageThreshold.
        /// </summary>
        public static int WORLD_BOSS_ESCORT_BOUND { get { return damageThreshold; } }
    }
}
