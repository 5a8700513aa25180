/*
 * Holds the client's carnival state in static fields: the last sync packet, the last
 * available-rewards packet and rank rewards grouped by rank type 1, 2 and 3. InitLogicInfo must
 * run before SetRankRewardsMap or GetRankRewardsList, since both index the dictionary it creates.
 * Most readers fall back to a default while no sync packet has arrived. The time getters turn
 * server timestamps into local time through GlobalVars.TimestampToDateTime.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class CarnivalGeneralLogic
	{
		private static SyncCarnivalReadPacket m_SyncCarnivalInfo;

		private static GetActivityAvailableRewardInfoReadPacket m_AvailableRewards;

		private static Dictionary<int, List<RankRewardItem>> m_RankRewardDicByType;

		public static void InitLogicInfo()
		{
			CarnivalGeneralLogic.m_RankRewardDicByType = new Dictionary<int, List<RankRewardItem>>();
			CarnivalGeneralLogic.m_RankRewardDicByType.Add(1, new List<RankRewardItem>());
			CarnivalGeneralLogic.m_RankRewardDicByType.Add(2, new List<RankRewardItem>());
			CarnivalGeneralLogic.m_RankRewardDicByType.Add(3, new List<RankRewardItem>());
		}

		/// <summary>
		/// Also copies each level's evaluation and top score from the packet into the matching
		/// additional-story level metadata. Keys are cast to short for the lookup, and keys with no
		/// metadata are skipped.
		/// </summary>
		public static void SetSyncCarnivalInfo(SyncCarnivalReadPacket pkt)
		{
			CarnivalGeneralLogic.m_SyncCarnivalInfo = pkt;
			foreach (KeyValuePair<int, AdditionalStoryLevel> current in pkt.LevelDict)
			{
				LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.GetAdditionalStoryLevelMetaDataByID((short)current.Key);
				if (levelMetaDataV != null)
				{
					levelMetaDataV.SetEvaluation((int)current.Value.Evaluation);
					levelMetaDataV.SetTopScore(current.Value.TopPoint);
				}
			}
		}

		public static void SetAvailableRewards(GetActivityAvailableRewardInfoReadPacket pkt)
		{
			CarnivalGeneralLogic.m_AvailableRewards = pkt;
		}

		/// <summary>
		/// Before any sync this reports one stage rather than zero.
		/// </summary>
		public static int GetTotalStages()
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return 1;
			}
			return CarnivalGeneralLogic.m_SyncCarnivalInfo.StageNum;
		}

		/// <summary>
		/// Stage numbers are 1-based, so stage 1 reads StageOpenTimeList[0]. Before any sync this
		/// returns the current time.
		/// </summary>
		public static DateTime GetStageOpenTime(int stage)
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return DateTime.Now;
			}
			return GlobalVars.TimestampToDateTime(CarnivalGeneralLogic.m_SyncCarnivalInfo.StageOpenTimeList[stage - 1]).ToLocalTime();
		}

		/// <summary>
		/// Scans stages in order and returns the first open time still in the future, or now when
		/// every stage has opened. It reads the sync packet without a null check, so
		/// SetSyncCarnivalInfo has to have run first.
		/// </summary>
		public static DateTime GetNextOpenTime()
		{
			for (int i = 1; i <= CarnivalGeneralLogic.m_SyncCarnivalInfo.StageNum; i++)
			{
				DateTime stageOpenTime = CarnivalGeneralLogic.GetStageOpenTime(i);
				if (DateTime.Now < stageOpenTime)
				{
					return stageOpenTime;
				}
			}
			return DateTime.Now;
		}

		/// <summary>
		/// Runs the same scan as GetNextOpenTime but only reports whether a future open time
		/// exists. It returns false before any sync.
		/// </summary>
		public static bool HasNextStageUnopenTime()
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return false;
			}
			for (int i = 1; i <= CarnivalGeneralLogic.m_SyncCarnivalInfo.StageNum; i++)
			{
				DateTime stageOpenTime = CarnivalGeneralLogic.GetStageOpenTime(i);
				if (DateTime.Now < stageOpenTime)
				{
					return true;
				}
			}
			return false;
		}

		public static DateTime GetCurrentEndTime()
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return DateTime.Now;
			}
			return GlobalVars.TimestampToDateTime(CarnivalGeneralLogic.m_SyncCarnivalInfo.CurrentEndTime).ToLocalTime();
		}

		/// <summary>
		/// Status 1 counts as open; having no sync counts as closed.
		/// </summary>
		public static bool IsOpen()
		{
			return CarnivalGeneralLogic.m_SyncCarnivalInfo != null && CarnivalGeneralLogic.m_SyncCarnivalInfo.Status == 1;
		}

		public static int GetCurPoint()
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return 0;
			}
			return CarnivalGeneralLogic.m_SyncCarnivalInfo.CurPoint;
		}

		/// <summary>
		/// Among available rewards of rank type 3, picks the one with the largest GetMinLevelCount;
		/// on a tie the earlier item is kept. Returns null when no packet has arrived or no item
		/// has type 3.
		/// </summary>
		public static RankRewardItem GetTopRecord()
		{
			if (CarnivalGeneralLogic.m_AvailableRewards == null)
			{
				return null;
			}
			RankRewardItem rankRewardItem = null;
			foreach (RankRewardItem current in CarnivalGeneralLogic.m_AvailableRewards.RewardItems)
			{
				if (current.GetRankNumber() == 3)
				{
					if (rankRewardItem == null || rankRewardItem.GetMinLevelCount() < current.GetMinLevelCount())
					{
						rankRewardItem = current;
					}
				}
			}
			return rankRewardItem;
		}

		/// <summary>
		/// Before any sync, every reward reports as already taken.
		/// </summary>
		public static bool IsRewardGotByID(int id)
		{
			if (CarnivalGeneralLogic.m_SyncCarnivalInfo == null)
			{
				return true;
			}
			return CarnivalGeneralLogic.m_SyncCarnivalInfo.GotRewardInfo.Contains(id);
		}

		/// <summary>
		/// Empties the three lists, sorts each incoming list in place with RankRewardItem.Compare,
		/// and files its items by rank number. Items with any other rank number are dropped. Within
		/// a type, items keep their sorted order, and source lists are appended in the order the
		/// dictionary enumerates them.
		/// </summary>
		public static void SetRankRewardsMap(Dictionary<int, List<RankRewardItem>> rankRewards)
		{
			CarnivalGeneralLogic.m_RankRewardDicByType[1].Clear();
			CarnivalGeneralLogic.m_RankRewardDicByType[2].Clear();
			CarnivalGeneralLogic.m_RankRewardDicByType[3].Clear();
			foreach (List<RankRewardItem> current in rankRewards.Values)
			{
				current.Sort(new Comparison<RankRewardItem>(RankRewardItem.Compare));
				for (int i = 0; i < current.Count; i++)
				{
					if (current[i].GetRankNumber() == 1 || current[i].GetRankNumber() == 3 || current[i].GetRankNumber() == 2)
					{
						CarnivalGeneralLogic.m_RankRewardDicByType[current[i].GetRankNumber()].Add(current[i]);
					}
				}
			}
		}

		/// <summary>
		/// Returns the live list, not a copy, or null for any type other than 1, 2 or 3.
		/// </summary>
		public static List<RankRewardItem> GetRankRewardsList(int type)
		{
			if (CarnivalGeneralLogic.m_RankRewardDicByType.ContainsKey(type))
			{
				return CarnivalGeneralLogic.m_RankRewardDicByType[type];
			}
			return null;
		}

        // The names callers use for the members above.
        public static bool IsCarnivalStoryScoreRewardFetched(int id) { return IsRewardGotByID(id); }
        // The carnival's ranking still runs while a stage is open or another is yet to open.
        public static bool IsCarnivalInRankLast() { return IsOpen() || HasNextStageUnopenTime(); }
	}
}
