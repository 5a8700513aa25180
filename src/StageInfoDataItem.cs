/*
 * Holds one stage's table row as read-only values behind getters. The drop list and the
 * description column are kept as ';'-separated text and parsed into numbers on each call.
 */
using System.Collections.Generic;

namespace QuavaVan
{
    public class StageInfoDataItem
    {
        /// <summary>
        /// Numbers are stored only as SafeInt and read back through .value in the getters.
        /// </summary>
        private SafeInt stageId;
        private SafeInt chapterId;
        private SafeInt stageType;
        private SafeInt difficulty;
        private SafeInt requiredLevel;
        private string name;
        private SafeInt staminaCost;
        private SafeInt rewardExp;
        private SafeInt rewardCoin;
        private SafeInt sceneId;
        private string description;
        private string dropItems;

        /// <summary>
        /// Wraps each number in its own SafeInt and keeps the three strings as given. A null
        /// dropItems or description is accepted here and throws only when GetDropItemIds or apsa
        /// splits it.
        /// </summary>
        public StageInfoDataItem(int stageId, int chapterId, int stageType, int difficulty, int requiredLevel, string name, int staminaCost, int rewardExp, int rewardCoin, int sceneId, string description,
            string dropItems)
        {
            this.stageId = new SafeInt(stageId);
            this.chapterId = new SafeInt(chapterId);
            this.stageType = new SafeInt(stageType);
            this.difficulty = new SafeInt(difficulty);
            this.requiredLevel = new SafeInt(requiredLevel);
            this.name = name;
            this.staminaCost = new SafeInt(staminaCost);
            this.rewardExp = new SafeInt(rewardExp);
            this.rewardCoin = new SafeInt(rewardCoin);
            this.sceneId = new SafeInt(sceneId);
            this.description = description;
            this.dropItems = dropItems;
            return;
        }

        public int GetStageId()
        {
            return stageId.value;
        }

        public int GetChapterId()
        {
            return chapterId.value;
        }

        public int GetStageType()
        {
            return stageType.value;
        }

        public int GetDifficulty()
        {
            return difficulty.value;
        }

        public int GetRequiredLevel()
        {
            return requiredLevel.value;
        }

        public string GetName()
        {
            return name;
        }

        public int GetStaminaCost()
        {
            return staminaCost.value;
        }

        public int GetRewardExp()
        {
            return rewardExp.value;
        }

        public int GetRewardCoin()
        {
            return rewardCoin.value;
        }

        public int GetSceneId()
        {
            return sceneId.value;
        }

        /// <summary>
        /// Each ';'-separated part becomes one id, and parts that are empty or not numbers become 0
        /// rather than being dropped. For example, "101;;7" gives 101, 0, 7, and an empty string
        /// gives a single 0.
        /// </summary>
        public List<int> GetDropItemIds()
        {
            List<int> ids = new List<int>();
            string[] parts = dropItems.Split(";"[0]);
            foreach (string part in parts)
            {
                int value = 0;
                int.TryParse(part, out value);
                ids.Add(value);
            }
            return ids;
        }

        // The stage info dialog's names for the columns in file order: the page kind, the two
        // name text ids, the two elite ids, the two description text ids, the figure and the
        // HP, attack and speed stars (';'-separated like the drops).
        public int wut() { return GetStaminaCost(); }
        public int wuu() { return GetRewardExp(); }
        /// <summary>
        /// Parses the description column into a new array the same way as the drops: "3;x;5" gives
        /// {3, 0, 5}, because TryParse writes 0 into a slot it cannot parse.
        /// </summary>
        public int[] apsa()
        {
            string[] parts = description.Split(";"[0]);
            int[] stats = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                int.TryParse(parts[i], out stats[i]);
            }
            return stats;
        }
    }
}
