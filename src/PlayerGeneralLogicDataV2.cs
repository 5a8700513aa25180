using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The player level table, read from a tab-separated text asset with a header row: level,
    /// experience to the next level, stamina, HP, weight, friend slots and the dynamic hard level.
    /// Every list is indexed by level from 1; slot 0 is left unused.
    /// </summary>
    public class PlayerGeneralLogicDataV2
    {
        public const string ASSET_NAME = "Data/PlayerLevelData";
        public static int MAX_PLAYER_LVL;
        public static int staminaRecoveryTime = 360;
        public static int maxPackBaseSize = 100;
        /// <summary>Experience needed to go from a level to the next.</summary>
        public static SafeList<int> player_level_exp_list;
        /// <summary>Experience gathered before reaching level i + 1, that is on levels 1 to i.</summary>
        public static SafeList<int> xky;
        public static SafeList<int> levelVigorList;
        public static SafeList<int> levelHPList;
        public static SafeList<int> levelWeightList;
        public static SafeList<int> levelFriendshipList;
        public static SafeList<int> AllPlayerLevelData;

        public static void xlh()
        {
            TextAsset asset = AssetBundleData.aaj(ASSET_NAME) as TextAsset;
            string[] lines = asset.text.Split(new char[] { '\n' });
            int count = 0;
            while (count + 1 < lines.Length && lines[count + 1].Trim().Length > 0)
            {
                count++;
            }
            MAX_PLAYER_LVL = count;
            player_level_exp_list = new SafeList<int>(count + 1);
            xky = new SafeList<int>(count + 1);
            levelVigorList = new SafeList<int>(count + 1);
            levelHPList = new SafeList<int>(count + 1);
            levelWeightList = new SafeList<int>(count + 1);
            levelFriendshipList = new SafeList<int>(count + 1);
            AllPlayerLevelData = new SafeList<int>(count + 1);
            int total = 0;
            for (int i = 1; i <= count; i++)
            {
                string[] fields = lines[i].TrimEnd('\r').Split(new char[] { '\t' });
                int level = int.Parse(fields[0]);
                player_level_exp_list[level] = int.Parse(fields[1]);
                levelVigorList[level] = int.Parse(fields[2]);
                levelHPList[level] = int.Parse(fields[3]);
                levelWeightList[level] = int.Parse(fields[4]);
                levelFriendshipList[level] = int.Parse(fields[5]);
                AllPlayerLevelData[level] = int.Parse(fields[6]);
                if (level < count)
                {
                    total += player_level_exp_list[level];
                    xky[level] = total;
                }
            }
        }

        // The names callers use for the lists above.
        public static SafeList<int> xkx { get { return player_level_exp_list; } }
        public static SafeList<int> xla { get { return levelVigorList; } }
        public static SafeList<int> xlb { get { return levelHPList; } }
        public static SafeList<int> LevelMaxHP { get { return levelHPList; } }
        // The level's hit points, the base of a player's HP (aqpr), as a friend's HP adds LevelMaxHP.
        public static SafeList<int> xkz { get { return levelHPList; } }
    }
}
