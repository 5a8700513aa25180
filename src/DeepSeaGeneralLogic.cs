/*
 * Keeps the client's deep-sea event state from server packets: the latest sync packet with points,
 * stage count, times, status and claimed rewards, the user's rank packet, rank lists by slot, and
 * reward tables bucketed by condition 1, 2 and 3. yom() must run first, since it creates the
 * dictionary, the rank-list array and the id set that the other methods use without null checks.
 * Most readers return 0, "0", false or null before a sync packet arrives, while the two time
 * getters read it directly. Progress values measure CurPoint or a sub-stage against MaxPoint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class DeepSeaGeneralLogic
    {
        public const int yod = 1;
        public const int yoe = 2;
        public const int yof = 6;
        private const int ProgressStepFactor = 2;
        private static List<RankPlayerItem>[] rankPlayerLists;
        private static SyncDeepSeaReadPacket syncPacket;
        private static GetDeepSeaUserRankNumReadPacket userRankNumPacket;
        private static Dictionary<int, List<RankRewardItem>> rankRewardItems;
        private static HashSet<int> receivedIds;

        public static void yom()
        {
            rankRewardItems = new Dictionary<int, List<RankRewardItem>>();
            rankRewardItems.Add(1, new List<RankRewardItem>());
            rankRewardItems.Add(2, new List<RankRewardItem>());
            rankRewardItems.Add(3, new List<RankRewardItem>());
            // Seven slots, so the index passed to yom(int, list) and GetDeepSeaRankByType must be
            // 0 to 6.
            rankPlayerLists = new List<RankPlayerItem>[7];
            receivedIds = new HashSet<int>();
        }

        public static void yom(int idx, List<RankPlayerItem> list)
        {
            rankPlayerLists[idx] = list;
        }

        /// <summary>
        /// A new sync packet empties the received-id set, so yom(int) accepts ids again.
        /// </summary>
        public static void yom(SyncDeepSeaReadPacket pkt)
        {
            syncPacket = pkt;
            receivedIds.Clear();
        }

        /// <summary>
        /// Returns true the first time an id is seen since the last sync packet and false for
        /// repeats.
        /// </summary>
        public static bool yom(int id)
        {
            if (receivedIds.Contains(id))
            {
                return false;
            }
            bool flag = receivedIds.Add(id);
            return true;
        }

        public static List<RankPlayerItem> GetDeepSeaRankByType(int idx)
        {
            return rankPlayerLists[idx];
        }

        /// <summary>
        /// Clears every rank list slot; reward tables and packets are kept.
        /// </summary>
        public static void yon()
        {
            for (int i = 0; i < rankPlayerLists.Length; i++)
            {
                rankPlayerLists[i] = null;
            }
        }

        public static int GetCurrDeepSeaRank()
        {
            if (userRankNumPacket == null)
            {
                return 0;
            }
            return userRankNumPacket.Rank;
        }

        /// <summary>
        /// Overall ratio of point (CurPoint when none is given) to MaxPoint, floored to four
        /// decimals. Example: 1234 of 5000 gives 12340000 / 5000 = 2468, so 0.2468.
        /// </summary>
        public static float yom(int? point = new int?())
        {
            if (syncPacket == null)
            {
                return 0f;
            }
            return Mathf.Floor(((float) (((point == null) ? syncPacket.CurPoint : point.Value) * 0x2710)) / ((float) syncPacket.MaxPoint)) / 10000f;
        }

        /// <summary>
        /// Sub-stage over MaxPoint as a floored whole percent: 3 of 8 is 37.5, shown as "37%".
        /// Before a sync it returns "0" without the sign.
        /// </summary>
        public static string apzh(int subStage)
        {
            if (syncPacket == null)
            {
                return "0";
            }
            return string.Concat(new object[] { Mathf.FloorToInt((((float) subStage) / ((float) syncPacket.MaxPoint)) * 100f), "%" });
        }

        /// <summary>
        /// Per-id ratio from the packet's afdr, as a floored whole percent.
        /// </summary>
        public static string yon(int id)
        {
            if (syncPacket == null)
            {
                return "0";
            }
            return (Mathf.FloorToInt(yom(id, (int?) null) * 100f) + "%");
        }

        public static float yom(int id, int? subStage = new int?())
        {
            if (syncPacket == null)
            {
                return 0f;
            }
            return syncPacket.afdr(id, subStage);
        }

        /// <summary>
        /// Overall ratio as a percent with two decimals, so 0.2468 shows as "24.68%".
        /// </summary>
        public static string apzc()
        {
            return ((yom((int?) null) * 100f).ToString("f2") + "%");
        }

        /// <summary>
        /// Only keys 1, 2 and 3 exist, so any other index returns null.
        /// </summary>
        public static List<RankRewardItem> GetServerRankAward(int idx)
        {
            if (rankRewardItems.ContainsKey(idx))
            {
                return rankRewardItems[idx];
            }
            return null;
        }

        /// <summary>
        /// Reads the sync packet without a null check, so one must have arrived; apze reports
        /// whether a next stage time is set.
        /// </summary>
        public static DateTime GetWaitForNextTime()
        {
            return GlobalVars.aut(syncPacket.NextStageTime).ToLocalTime();
        }

        public static bool apze()
        {
            return ((syncPacket != null) && (syncPacket.NextStageTime != 0));
        }

        public static DateTime GetDeepSeaCloseDateTime()
        {
            return GlobalVars.aut(syncPacket.CurrentEndTime).ToLocalTime();
        }

        public static void yom(GetDeepSeaUserRankNumReadPacket pkt)
        {
            userRankNumPacket = pkt;
        }

        /// <summary>
        /// Among type 1 and 2 rewards, picks the one with the smallest GetRank.
        /// </summary>
        public static RankRewardItem apzf()
        {
            if (userRankNumPacket == null)
            {
                return null;
            }
            // Null without a rank packet or without any condition 1 or 2 reward; on equal ranks
            // the earlier item stays.
            RankRewardItem minRank = null;
            foreach (RankRewardItem item in userRankNumPacket.RewardItems)
            {
                if (((item.GetCondition() == 1) || (item.GetCondition() == 2)) && ((minRank == null) || (minRank.GetRank() > item.GetRank())))
                {
                    minRank = item;
                }
            }
            return minRank;
        }

        /// <summary>
        /// Among condition 3 rewards, picks the one with the highest GetMinPoint; ties keep the
        /// earlier item, and null comes back when there is none.
        /// </summary>
        public static RankRewardItem GetCurrScoreRewardDetail()
        {
            if (userRankNumPacket == null)
            {
                return null;
            }
            RankRewardItem maxPointt = null;
            foreach (RankRewardItem item in userRankNumPacket.RewardItems)
            {
                if ((item.GetCondition() == 3) && ((maxPointt == null) || (maxPointt.GetMinPoint() < item.GetMinPoint())))
                {
                    maxPointt = item;
                }
            }
            return maxPointt;
        }

        public static int GetMapCount()
        {
            if (syncPacket == null)
            {
                return 0;
            }
            return syncPacket.StageNum;
        }

        /// <summary>
        /// Refills the three buckets from scratch. Each incoming list is sorted in place with
        /// RankRewardItem.zcf, so the caller's lists are reordered; items are placed by their own
        /// condition rather than by their dictionary key, and conditions other than 1, 2 and 3 are
        /// dropped.
        /// </summary>
        public static void yom(Dictionary<int, List<RankRewardItem>> list)
        {
            rankRewardItems[1].Clear();
            rankRewardItems[2].Clear();
            rankRewardItems[3].Clear();
            using (Dictionary<int, List<RankRewardItem>>.ValueCollection.Enumerator enumerator = list.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    List<RankRewardItem> tmpRankItems = enumerator.Current;
                    tmpRankItems.Sort(new Comparison<RankRewardItem>(RankRewardItem.zcf));
                    for (int i = 0; i < tmpRankItems.Count; i++)
                    {
                        if ((((tmpRankItems[i].GetCondition() == 1) || (tmpRankItems[i].GetCondition() == 3)) || (tmpRankItems[i].GetCondition() == 2)))
                        {
                            rankRewardItems[tmpRankItems[i].GetCondition()].Add(tmpRankItems[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports true before any sync packet, so rewards count as fetched until the state is
        /// known.
        /// </summary>
        public static bool IsDeepSeaStoryScoreRewardFetched(int rewardId)
        {
            if (syncPacket == null)
            {
                return true;
            }
            return syncPacket.GotRewardInfo.Contains(rewardId);
        }

        public static int GetCurrDeepSeaScore()
        {
            if (syncPacket == null)
            {
                return 0;
            }
            return syncPacket.CurPoint;
        }

        /// <summary>
        /// Status 1 is the open state; false before a sync.
        /// </summary>
        public static bool apzn()
        {
            if (syncPacket == null)
            {
                return false;
            }
            return (syncPacket.Status == 1);
        }

        /// <summary>
        /// Floors the layer ratio to tenths and doubles it. Example: a ratio of 0.47 gives 4, then
        /// 8; a ratio between 0 and 1 gives an even number from 0 to 20.
        /// </summary>
        public static int GetDysHardLevelOfLayer(int subStage)
        {
            if (syncPacket == null)
            {
                return 0;
            }
            return (Mathf.FloorToInt(yom(subStage, (int?) null) * 10f) * 2);
        }

        // The names callers use for the members above.
        public static float GetCompleteRatio(int id, int? subStage = default) { return yom(id, subStage); }
        public static int DeepSeaRank { get { return GetCurrDeepSeaRank(); } }
        public static int DeepSeaTitlePoint { get { return GetCurrDeepSeaScore(); } }
        public static RankRewardItem GetCurrRankRewardDetail() { return apzf(); }
        public static RankRewardItem GetPersonalRankRewardItem() { return apzf(); }
        public static DateTime DeepSeaEndTime { get { return GetDeepSeaCloseDateTime(); } }
        // The sea is open while the latest sync's status is 1.
        public static bool IsDuringOpenTime() { return apzn(); }
        public static bool IsInDeepSeaTime() { return apzn(); }
        public static bool IsInDeepSea() { return apzn(); }
        public static void ClearDeepSeaRewardAndRankCache() { yon(); }
        // The page shows the sea's end time while it is open or a next stage is announced.
        public static bool IsDeepSeaEndInPageShow() { return apzn() || apze(); }
    }
}
