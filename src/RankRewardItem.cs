using System;
using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// One line of an event's reward table: its number, its kind (1 and 2 are rank rewards, 3 a
    /// point reward, 4 a level reward), the rank, points and level it asks for, and its rewards.
    /// </summary>
    public class RankRewardItem
    {
        private int _no;
        private int _type;
        private int _rank;
        private int _point;
        private int _level;
        private int _unlockId;
        private List<RewardItem> _rewardItems;

        public RankRewardItem(int no, int type, int rank, int point, int level, List<RewardItem> rewardItems, int unlockId = 0)
        {
            this._no = no;
            this._type = type;
            this._rank = rank;
            this._point = point;
            this._level = level;
            this._rewardItems = rewardItems ?? new List<RewardItem>();
            this._unlockId = unlockId;
        }

        /// <summary>
        /// By rank, best first: rank 1 sorts before rank 2.
        /// </summary>
        public static int Compare(RankRewardItem a, RankRewardItem b)
        {
            return a._rank.CompareTo(b._rank);
        }

        public static int zcf(RankRewardItem a, RankRewardItem b)
        {
            return Compare(a, b);
        }

        public static int CompareLv(RankRewardItem a, RankRewardItem b)
        {
            return a._level.CompareTo(b._level);
        }

        public int GetNo()
        {
            return this._no;
        }

        public int GetCondition()
        {
            return this._type;
        }

        public int GetRank()
        {
            return this._rank;
        }

        public int GetMinPoint()
        {
            return this._point;
        }

        public int GetLevel()
        {
            return this._level;
        }

        /// <summary>What unlocks the line: its kind (1 and 2 ranks, 3 points), as the reward boxes sort lines by it.</summary>
        public int GetRankRewundUnlockid()
        {
            return this.GetCondition();
        }

        public List<RewardItem> GetRewardItems()
        {
            return this._rewardItems;
        }

        public List<RewardItem> RewardItems
        {
            get { return this._rewardItems; }
        }

        /// <summary>
        /// Reads one reward line as a reply sends it: its number, kind, rank, points and level, then
        /// its rewards, led by their count, each as RewardItem reads itself.
        /// </summary>
        public static RankRewardItem Read(ReadStream stream)
        {
            int no = stream.ReadInt(0);
            int type = stream.ReadByte(0);
            int rank = stream.ReadInt(0);
            int point = stream.ReadInt(0);
            int level = stream.ReadInt(0);
            List<RewardItem> rewards = new List<RewardItem>();
            for (int i = stream.ReadShort(0); i > 0; i--)
            {
                rewards.Add(RewardItem.FromStream(stream));
            }
            return new RankRewardItem(no, type, rank, point, level, rewards);
        }

        // The kind under the names the events' logic reads it by.
        public int GetItemType() { return GetCondition(); }
        public int GetRankNumber() { return GetCondition(); }
        public int GetRewardType() { return GetCondition(); }
        public int GetCodeType() { return GetCondition(); }

        // The points asked for, under the names the events' logic reads them by.
        public int GetMinLevelCount() { return GetMinPoint(); }
        public int GetCounts() { return GetMinPoint(); }

        // The rewards under the names the panels read them by.
        public List<RewardItem> GetItems() { return GetRewardItems(); }
        public List<RewardItem> GetReward() { return GetRewardItems(); }
        public List<RewardItem> GetItemRewardList() { return GetRewardItems(); }
        public List<RewardItem> GetRewardItem() { return GetRewardItems(); }
        public List<RewardItem> GetRewardList() { return GetRewardItems(); }
    }
}
