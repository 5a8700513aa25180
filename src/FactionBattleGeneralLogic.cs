/*
 * Holds the client's faction-battle state in static fields: the battle status and times, the
 * faction list with points and participant counts, the player's chosen and switch-target factions,
 * a per-faction server-level table, reward lists, and the latest server packets for user info,
 * rank list and rank number. Server handlers push data in through the Set methods, and UI code
 * reads it back through the Get methods and the alias names at the end, so every caller shares one
 * copy. ResetState allocates the collections; until it or a setter runs they are null, and lookups
 * such as FindFactionItem or GetRankRewards throw. The seen-win-animation flag is the only state
 * persisted, through LanraRaGameDataV2 and SaveData.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class FactionBattleGeneralLogic
	{
		private static FactionBattleStatus baseFactionBattleStatus;

		private static DateTime baseActiveTime;

		private static DateTime baseEndTime;

		private static List<FactionItem> baseFactionItemList;

		private static FactionID baseFactionID;

		private static FactionID baseSwitchDestFactionID;

		private static Dictionary<FactionID, Dictionary<FactionLevelType, int>> baseFactionLevelTable;

		/// <summary>
		/// The three packet fields are null until their setters run, and the getters below fall
		/// back to default values in that case. ResetState leaves them untouched, so user info,
		/// rank list and rank number survive a reset.
		/// </summary>
		private static GetFactionRankListReadPacket baseGetFactionRankListReadPacket;

		private static Dictionary<FactionRewardType, List<RankRewardItem>> baseRankRewardDict;

		private static SyncFactionUserInfoPacket baseSyncFactionUserInfoPacket;

		private static GetFactionBattleUserRankNumReadPacket baseGetFactionBattleUserRankNumReadPacket;

		/// <summary>
		/// Keys of player game data that ResetSeenFlags clears; HasSeenWinAni is also written by
		/// ResetState and SetHasSeenWinAnimation.
		/// </summary>
		protected static readonly string[] SeenFlagKeys = new string[]
		{
			"HasSeenWinAni"
		};

		/// <summary>
		/// Sends the whole player game data set to the server, not just the faction keys.
		/// </summary>
		public static void SaveData()
		{
			LanraRaGameDataV2.Instance.SendPlayerGameDataToServer();
		}

		public static void ResetSeenFlags()
		{
			// Each key is cleared first and the data is sent once after the loop, so one reset
			// costs one upload.
			for (int i = 0; i < FactionBattleGeneralLogic.SeenFlagKeys.Length; i++)
			{
				LanraRaGameDataV2.Instance.ClearPlayerGameDataV2(FactionBattleGeneralLogic.SeenFlagKeys[i]);
			}
			FactionBattleGeneralLogic.SaveData();
		}

		public static void ResetState()
		{
			// Times fall back to DateTime.MinValue, the same value SetBattleStatus stores for a
			// missing time, so readers can test one marker for "no time".
			FactionBattleGeneralLogic.baseFactionBattleStatus = FactionBattleStatus.EnumTypeNone;
			FactionBattleGeneralLogic.baseActiveTime = DateTime.MinValue;
			FactionBattleGeneralLogic.baseEndTime = DateTime.MinValue;
			FactionBattleGeneralLogic.baseFactionItemList = new List<FactionItem>();
			FactionBattleGeneralLogic.baseFactionID = FactionID.FactionNone;
			FactionBattleGeneralLogic.baseSwitchDestFactionID = FactionID.FactionNone;
			FactionBattleGeneralLogic.baseFactionLevelTable = new Dictionary<FactionID, Dictionary<FactionLevelType, int>>();
			FactionBattleGeneralLogic.baseRankRewardDict = new Dictionary<FactionRewardType, List<RankRewardItem>>();
			// The flag is seeded to 0 only when absent, so a saved "seen" value survives a reset;
			// ResetSeenFlags is what clears it.
			if (!LanraRaGameDataV2.Instance.IsHasPlayerGameDataV2("HasSeenWinAni"))
			{
				LanraRaGameDataV2.Instance.SetPlayerGameDataV2("HasSeenWinAni", 0);
			}
		}

		public static void SetBattleStatus(FactionBattleStatus curStatus, DateTime? activeTime = null, DateTime? endTime = null)
		{
			FactionBattleGeneralLogic.baseFactionBattleStatus = curStatus;
			// A null time stores DateTime.MinValue rather than keeping the earlier time.
			FactionBattleGeneralLogic.baseActiveTime = ((!activeTime.HasValue) ? DateTime.MinValue : activeTime.Value);
			FactionBattleGeneralLogic.baseEndTime = ((!endTime.HasValue) ? DateTime.MinValue : endTime.Value);
		}

		public static void SetFactionItems(List<FactionItem> list, FactionID curFactionID)
		{
			// The list is stored by reference, so later changes the caller makes to it show up for
			// every reader.
			FactionBattleGeneralLogic.baseFactionItemList = list;
			FactionBattleGeneralLogic.baseFactionID = curFactionID;
		}

		public static void SetTargetFactionId(FactionID fid)
		{
			FactionBattleGeneralLogic.baseSwitchDestFactionID = fid;
		}

		public static void SetFactionLevelTable(Dictionary<FactionID, Dictionary<FactionLevelType, int>> list)
		{
			FactionBattleGeneralLogic.baseFactionLevelTable = list;
		}

		public static void SetHasSeenWinAnimation(bool isShow)
		{
			// Writing and saving only on a change keeps repeated calls from uploading player data
			// each time.
			if (FactionBattleGeneralLogic.HasSeenWinAnimation() != isShow)
			{
				LanraRaGameDataV2 gameData = LanraRaGameDataV2.Instance;
				string key = "HasSeenWinAni";
				int value;
				if (isShow)
				{
					value = 1;
				}
				else
				{
					value = 0;
				}
				gameData.SetPlayerGameDataV2(key, value);
				FactionBattleGeneralLogic.SaveData();
			}
		}

		public static FactionBattleStatus GetBattleStatus()
		{
			return FactionBattleGeneralLogic.baseFactionBattleStatus;
		}

		public static DateTime GetBattleStartTime()
		{
			return FactionBattleGeneralLogic.baseActiveTime;
		}

		public static DateTime GetBattleEndTime()
		{
			return FactionBattleGeneralLogic.baseEndTime;
		}

		public static List<FactionItem> GetFactionItems()
		{
			return FactionBattleGeneralLogic.baseFactionItemList;
		}

		public static FactionItem FindFactionItem(FactionID fid)
		{
			// Linear scan where the first item with a matching ID wins; a missing faction yields
			// null, which the value, percent and score helpers below turn into 0, 100 and 0.
			for (int i = 0; i < FactionBattleGeneralLogic.baseFactionItemList.Count; i++)
			{
				if (FactionBattleGeneralLogic.baseFactionItemList[i].GetFactionID() == fid)
				{
					return FactionBattleGeneralLogic.baseFactionItemList[i];
				}
			}
			return null;
		}

		public static long GetFactionItemValue(FactionID fid)
		{
			FactionItem factionItemByFactionID = FactionBattleGeneralLogic.FindFactionItem(fid);
			if (factionItemByFactionID != null)
			{
				return factionItemByFactionID.GetPoint();
			}
			return 0L;
		}

		public static float GetFactionItemPercent(FactionID fid)
		{
			FactionItem factionItemByFactionID = FactionBattleGeneralLogic.FindFactionItem(fid);
			if (factionItemByFactionID != null)
			{
				return factionItemByFactionID.GetPointPercent();
			}
			// An unknown faction reports 100 percent, not 0.
			return 100f;
		}

		/// <summary>
		/// Sums GetFactionScore, which is the participant count, over the two listed factions only;
		/// e.g. 120 and 80 give 200, and any other faction in the item list is ignored.
		/// </summary>
		public static int GetTotalFactionScore()
		{
			int num = 0;
			FactionID[] factionIds = new FactionID[]
			{
				FactionID.FactionMonstadt,
				FactionID.FactionLiyue
			};
			for (int i = 0; i < factionIds.Length; i++)
			{
				FactionID fid = factionIds[i];
				num += FactionBattleGeneralLogic.GetFactionScore(fid);
			}
			return num;
		}

		public static int GetFactionScore(FactionID fid)
		{
			FactionItem factionItemByFactionID = FactionBattleGeneralLogic.FindFactionItem(fid);
			if (factionItemByFactionID != null)
			{
				return factionItemByFactionID.GetParticipantCnt();
			}
			return 0;
		}

		public static FactionID GetSelectedFactionId()
		{
			return FactionBattleGeneralLogic.baseFactionID;
		}

		public static FactionID GetUserFactionId()
		{
			if (FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket == null)
			{
				return FactionID.FactionNone;
			}
			return FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket.FactionID;
		}

		public static int GetUserFactionPoint()
		{
			if (FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket == null)
			{
				return 0;
			}
			return FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket.Point;
		}

		public static FactionID GetTargetFactionId()
		{
			return FactionBattleGeneralLogic.baseSwitchDestFactionID;
		}

		public static Dictionary<FactionID, Dictionary<FactionLevelType, int>> GetFactionLevelTable()
		{
			return FactionBattleGeneralLogic.baseFactionLevelTable;
		}

		/// <summary>
		/// A fixed 5% bonus applies once a user-info packet has arrived with a faction other than
		/// FactionNone; otherwise the rate is 0.
		/// </summary>
		public static float GetFactionBonusRate()
		{
			if (FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket == null)
			{
				return 0f;
			}
			if (FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket.FactionID == FactionID.FactionNone)
			{
				return 0f;
			}
			return 0.05f;
		}

		public static bool HasSeenWinAnimation()
		{
			return LanraRaGameDataV2.Instance.GetPlayerGameDataV2("HasSeenWinAni") == 1;
		}

		public static void SetRankListPacket(GetFactionRankListReadPacket info)
		{
			FactionBattleGeneralLogic.baseGetFactionRankListReadPacket = info;
		}

		public static GetFactionRankListReadPacket GetRankListPacket()
		{
			return FactionBattleGeneralLogic.baseGetFactionRankListReadPacket;
		}

		public static List<RankRewardItem> GetRankRewards(FactionRewardType type)
		{
			if (FactionBattleGeneralLogic.baseRankRewardDict.ContainsKey(type))
			{
				return FactionBattleGeneralLogic.baseRankRewardDict[type];
			}
			return null;
		}

		/// <summary>
		/// This overload fills the reward table, not the level table. Each list is sorted in place
		/// with RankRewardItem.Compare, so the caller's lists change too, and is then stored under
		/// its key cast to FactionRewardType. Existing keys are overwritten and keys absent from
		/// the input are kept.
		/// </summary>
		public static void SetFactionLevelTable(Dictionary<int, List<RankRewardItem>> rankRewardDic)
		{
			using (Dictionary<int, List<RankRewardItem>>.ValueCollection.Enumerator enumerator = rankRewardDic.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					List<RankRewardItem> current = enumerator.Current;
					current.Sort(new Comparison<RankRewardItem>(RankRewardItem.Compare));
				}
			}
			using (Dictionary<int, List<RankRewardItem>>.Enumerator enumerator2 = rankRewardDic.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					KeyValuePair<int, List<RankRewardItem>> current2 = enumerator2.Current;
					FactionBattleGeneralLogic.baseRankRewardDict[(FactionRewardType)current2.Key] = current2.Value;
				}
			}
		}

		public static void SetUserInfoPacket(SyncFactionUserInfoPacket info)
		{
			FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket = info;
		}

		public static bool IsRewardGotten(int rewardId)
		{
			// With no user-info packet yet, every reward reads as already gotten until the packet
			// arrives.
			return FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket == null || FactionBattleGeneralLogic.baseSyncFactionUserInfoPacket.GottenRewardItems.Contains(rewardId);
		}

		public static void SetUserRankNumPacket(GetFactionBattleUserRankNumReadPacket info)
		{
			FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket = info;
		}

		public static int GetUserRank()
		{
			if (FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket == null)
			{
				// int.MinValue marks "no rank packet yet"; GetTotalRankNum returns the same
				// marker.
				return -2147483648;
			}
			return FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket.Rank;
		}

		public static int GetTotalRankNum()
		{
			if (FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket == null)
			{
				return -2147483648;
			}
			return FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket.TotalNum;
		}

		/// <summary>
		/// Among items of type 1 or 2, keeps the one with the lowest GetRank; on a tie the earlier
		/// item stays because an equal rank hits continue. Ranks 10, 3, 3 yield the first 3, and no
		/// matching item gives null.
		/// </summary>
		public static RankRewardItem GetTopRankReward()
		{
			if (FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket == null)
			{
				return null;
			}
			RankRewardItem rankRewardItem = null;
			foreach (RankRewardItem current in FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket.RewardItems)
			{
				if (current.GetItemType() == 1 || current.GetItemType() == 2)
				{
					if (rankRewardItem != null)
					{
						if (rankRewardItem.GetRank() <= current.GetRank())
						{
							continue;
						}
					}
					rankRewardItem = current;
				}
			}
			return rankRewardItem;
		}

		/// <summary>
		/// Among items of type 3, keeps the one with the highest GetMinPoint, ties keeping the
		/// earlier item; e.g. min points 100, 500, 500 yield the first 500.
		/// </summary>
		public static RankRewardItem GetBestBonusReward()
		{
			if (FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket == null)
			{
				return null;
			}
			RankRewardItem rankRewardItem = null;
			foreach (RankRewardItem current in FactionBattleGeneralLogic.baseGetFactionBattleUserRankNumReadPacket.RewardItems)
			{
				if (current.GetItemType() == 3)
				{
					if (rankRewardItem != null)
					{
						if (rankRewardItem.GetMinPoint() >= current.GetMinPoint())
						{
							continue;
						}
					}
					rankRewardItem = current;
				}
			}
			return rankRewardItem;
		}

		/// <summary>
		/// Finds the level-table cell equal to serverID and maps it through the fixed table below:
		/// a match under ChineseServer returns the same faction, a match under OverseaServer
		/// returns the other faction. Cells are scanned Monstadt then Liyue, ChineseServer then
		/// OverseaServer, and the first match wins; e.g. table[Liyue][OverseaServer] = 5 with no
		/// earlier 5 returns FactionMonstadt. No match gives FactionNone.
		/// </summary>
		public static FactionID FindFactionByScore(int serverID)
		{
			Dictionary<FactionID, Dictionary<FactionLevelType, FactionID>> dictionary = new Dictionary<FactionID, Dictionary<FactionLevelType, FactionID>>
			{
				{
					FactionID.FactionMonstadt,
					new Dictionary<FactionLevelType, FactionID>
					{
						{
							FactionLevelType.ChineseServer,
							FactionID.FactionMonstadt
						},
						{
							FactionLevelType.OverseaServer,
							FactionID.FactionLiyue
						}
					}
				},
				{
					FactionID.FactionLiyue,
					new Dictionary<FactionLevelType, FactionID>
					{
						{
							FactionLevelType.ChineseServer,
							FactionID.FactionLiyue
						},
						{
							FactionLevelType.OverseaServer,
							FactionID.FactionMonstadt
						}
					}
				}
			};
			FactionID[] factionIds = new FactionID[]
			{
				FactionID.FactionMonstadt,
				FactionID.FactionLiyue
			};
			FactionLevelType[] levelTypes = new FactionLevelType[]
			{
				FactionLevelType.ChineseServer,
				FactionLevelType.OverseaServer
			};
			for (int i = 0; i < factionIds.Length; i++)
			{
				FactionID fid = factionIds[i];
				for (int j = 0; j < levelTypes.Length; j++)
				{
					FactionLevelType factionLevelType = levelTypes[j];
					if (FactionBattleGeneralLogic.baseFactionLevelTable.ContainsKey(fid))
					{
						// The inner indexer throws KeyNotFoundException if a faction present in
						// the table lacks either level type, so each faction entry needs both.
						if (FactionBattleGeneralLogic.baseFactionLevelTable[fid][factionLevelType] == serverID)
						{
							return dictionary[fid][factionLevelType];
						}
					}
				}
			}
			return FactionID.FactionNone;
		}

        // The names callers use for the members above.
        public static List<FactionItem> GetFaction() { return GetFactionItems(); }
        public static GetFactionRankListReadPacket GetCachedRankListPacket() { return GetRankListPacket(); }
        public static FactionID GetJoinedFactionID() { return GetSelectedFactionId(); }
        /// <summary>
        /// Unlike the neighbouring aliases that return the selected faction, this one returns the
        /// switch target set by SetTargetFactionId.
        /// </summary>
        public static FactionID GetFactionID() { return GetTargetFactionId(); }
        public static bool IsFactionBattleScoreRewardFetched(int rewardId) { return IsRewardGotten(rewardId); }
        // A faction's badge image is picked by the faction's number.
        public static int GetFactionImageIndexByFactionID(FactionID fid) { return (int) fid; }
        public static FactionBattleStatus GetClientFactionBattleStatus() { return GetBattleStatus(); }
        public static FactionID GetSignedUpFactionID() { return GetSelectedFactionId(); }
        public static List<RankRewardItem> GetRewardList(FactionRewardType type) { return GetRankRewards(type); }
        public static DateTime GetFactionBattleEndDate() { return GetBattleEndTime(); }
        public static FactionID GetSelfFactionID() { return GetSelectedFactionId(); }
        public static RankRewardItem GetRankRewardItem() { return GetTopRankReward(); }
        public static FactionBattleStatus GetStatus() { return GetBattleStatus(); }
        public static DateTime GetStartBattleTime() { return GetBattleStartTime(); }

        // The activity under way now and the activity the explorers' bonus belongs to, as
        // ActivityType numbers; no message of this build sets them, so both stay 0 (none).
        private static int baseCurActivityType;
        private static int baseActivityType;
        public static int GetCurActivityType() { return baseCurActivityType; }
        public static int GetActivityType() { return baseActivityType; }
	}
}
