/*
 * Builds and caches a static ranking of the player and their friends by level. GetFriendRankList
 * builds it on first use, and DestroyFriendRankList drops it so the next call rebuilds it from
 * fresh data. Entries run from the highest level down, tied levels share a rank, and only the
 * first 20 entries plus the player's own entry are kept. GetSelfRank reads the cached list, so the
 * list must be built first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class FriendRankDataLogic
	{
		private const int MAX_COUNT = 20;

		private static List<RankItem> friendRankList;

		public static List<RankItem> GetFriendRankList()
		{
			if (friendRankList == null)
			{
				AppendSelfProfile();
			}
			return friendRankList;
		}

		public static void DestroyFriendRankList()
		{
			if (friendRankList != null)
			{
				friendRankList.Clear();
				friendRankList = null;
			}
		}

		private static void AppendSelfProfile()
		{
			if (friendRankList == null)
			{
				friendRankList = new List<RankItem>();
			}
			else
			{
				friendRankList.Clear();
			}
			List<FriendItemV2> friendList = FriendGeneralLogicV2.GetFriendList();
			List<RankItem> calcRankList = new List<RankItem>();
			friendList.ForEach(delegate(FriendItemV2 friend)
			{
				calcRankList.Add(new RankItem(friend.GetFriendUid(), friend.GetFriendInfo().GetPlayerLevel()));
			});
			int playerLevel = PlayerGeneralLogicV2.GetPlayerLevel();
			int playerMaxLevel = PlayerGeneralLogicV2.GetPlayerMaxLevel();
			// The player's entry uses the larger of their current level and their max level.
			calcRankList.Add(new RankItem(PlayerGeneralLogicV2.GetPlayerUid(), (playerLevel <= playerMaxLevel) ? playerMaxLevel : playerLevel));
			calcRankList.Sort(SortRankItem);
			int num = 1;
			bool flag = false;
			for (int i = 0; i < calcRankList.Count; i++)
			{
				// Levels 50, 50 and 40 get ranks 1, 1 and 3.
				num = ((i <= 0 || calcRankList[i].GetLevel() != calcRankList[i - 1].GetLevel()) ? (i + 1) : num);
				calcRankList[i].SetRank(num);
				if (i < 20 || calcRankList[i].GetPlayerId() == PlayerGeneralLogicV2.GetPlayerUid())
				{
					friendRankList.Add(calcRankList[i]);
					flag = (calcRankList[i].GetPlayerId() == PlayerGeneralLogicV2.GetPlayerUid());
				}
				// After the first 20 entries, only the player's own entry is added, and the loop
				// stops once that entry is the last one added.
				if (i >= 20 && flag)
				{
					break;
				}
			}
		}

		private static int SortRankItem(RankItem a, RankItem b)
		{
			if (a.GetLevel() < b.GetLevel())
			{
				return 1;
			}
			if (a.GetLevel() > b.GetLevel())
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Returns the rank of the first entry at or below the player's max level; for levels 50,
		/// 40 and 30 with a max of 45, that is 2. If every entry is higher, it returns the last
		/// rank plus 1. A max level of 0 returns 10000.
		/// </summary>
		public static int GetSelfRank()
		{
			int playerMaxLevel = PlayerGeneralLogicV2.GetPlayerMaxLevel();
			if (playerMaxLevel == 0)
			{
				return 10000;
			}
			int i;
			for (i = 0; i < friendRankList.Count; i++)
			{
				if (playerMaxLevel == friendRankList[i].GetLevel())
				{
					return friendRankList[i].GetRank();
				}
				if (playerMaxLevel > friendRankList[i].GetLevel())
				{
					return friendRankList[i].GetRank();
				}
			}
			return friendRankList[i - 1].GetRank() + 1;
		}
	}
}
