/*
 * Keeps the client-side world boss state in static fields: the current boss, cached friend items,
 * three ranking lists with their data versions, request versions for two boss types, the last
 * user-rank packet, and exchange and rank reward items. Init must run first, because the other
 * members index the lists and arrays it allocates without null checks. Coin counts and the
 * first-show flag are not kept in fields; they are read and written through LanraRaGameDataV2
 * under fixed keys. Reward lookups scan the rank packet and pick the qualifying item with the
 * smallest count.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using SimpleJSON;
    using UnityEngine;

    public class WorldBossGeneralLogic
    {
        /// <summary>
        /// The two coin types also serve as the keys of worldBossExchangeItems and are the values
        /// that ConvertRankingTypeToWorldBossType returns.
        /// </summary>
        public const byte COIN_TYPE_NORMAL = 0;
        public const byte COIN_TYPE_MIRROR = 1;

        public const byte MIRROR_BOSS_UNLOCK = 1;
        public const byte MIRROR_BOSS_UNLOCK_NUM = 2;

        public const int ONE_CHALLENGE_COIN_NUM = 1;
        public const int ONE_MIRROR_CHALLENGE_COIN_NUM = 1;
        public const int ONE_MIRROR_CLEAR_CHALLENGE_COIN_NUM = 2;

        public const int SINGLE_CHALLENGE_MAX_ACHIEVEMENT_DAMAGE_RANKING_COUNT = 5;
        public const int TOTAL_CHALLENGE_MAX_ACHIEVEMENT_DAMAGE_RANKING_COUNT = 2;

        private static BossItem currentBossItem;
        private static List<FriendItemV2> friendItemList;
        /// <summary>
        /// Indexed by ranking type 0 to 2, matching the length of 3 allocated in Init. An entry is
        /// null until UpdateRankList fills it, and again after Reset.
        /// </summary>
        private static List<RankPlayerItem>[] totalChallengeAchievementDamageRankingList;
        private static int[] rankDataVersionList;
        private static int[] worldBossRequestVersionList;
        private static GetWorldBossUserRankNumReadPacket getWorldBossUserRankNumReadPacket;

        public static Dictionary<byte, List<ExchangeItem>> worldBossExchangeItems;

        public static Dictionary<int, List<RankRewardItem>> worldBossRankRewardItems;

        public static void Init()
        {
            friendItemList = new List<FriendItemV2>();
            totalChallengeAchievementDamageRankingList = new List<RankPlayerItem>[3];
            rankDataVersionList = new int[3];
            // Request versions start at 1 for both boss types, while the three rank data versions
            // start at 0 until SetBossItem or UpdateRankList writes them.
            worldBossRequestVersionList = new int[] { 1, 1 };

            WorldBossGeneralLogicData.InitInstanceCacheData();
            LoadSettingData();

            // Each stored key is seeded with 0 only when it is missing, so values saved earlier
            // survive a repeated Init.
            if (!LanraRaGameDataV2.GetInstance().HasKeyHD("WorldBossCoinCount"))
            {
                LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossCoinCount", 0);
            }

            if (!LanraRaGameDataV2.GetInstance().HasKeyHD("WorldBossMirrorCoinCount"))
            {
                LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossMirrorCoinCount", 0);
            }

            if (!LanraRaGameDataV2.GetInstance().HasKeyHD("WorldBossFirstShow"))
            {
                LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossFirstShow", 0);
            }

            // While the first-show flag is still 0, portal 108 is validated on every Init;
            // ClearFirstShow stops this.
            if (ValidFirstShow())
            {
                MapGeneralLogicV2.ValidatePortal(108);
            }

            // Both coin-type keys start with empty lists, so GetWorldBossExchangeItems works for
            // types 0 and 1 before any items are set. Other keys throw KeyNotFoundException until
            // they are set.
            worldBossExchangeItems = new Dictionary<byte, List<ExchangeItem>>();
            worldBossExchangeItems.Add(0, new List<ExchangeItem>());
            worldBossExchangeItems.Add(1, new List<ExchangeItem>());
            worldBossRankRewardItems = new Dictionary<int, List<RankRewardItem>>();
        }

        private static void LoadSettingData()
        {
            TextAsset textAsset =
                AssetBundleData.LoadExtFileAsset("Data/PvPSettingData") as TextAsset;

            JSONNode root = JSON.Parse(textAsset.text);
            if (root == null)
            {
                return;
            }
        }

        public static void SetBossItem(BossItem bossItem)
        {
            currentBossItem = bossItem;
            // The boss item's request version list supplies the normal and mirror coin counts, so
            // it must hold at least two values. Every rank data version is set to the boss id.
            int[] requestVersion = currentBossItem.GetWorldBossRequestVersionList();

            for (int i = 0; i < rankDataVersionList.Length; i++)
            {
                rankDataVersionList[i] = bossItem.GetBossId();
            }

            SetWorldBossCoinCount(requestVersion[0], COIN_TYPE_NORMAL);
            SetWorldBossCoinCount(requestVersion[1], COIN_TYPE_MIRROR);
        }

        public static BossItem GetBossItem()
        {
            return currentBossItem;
        }

        public static bool HasBossItem()
        {
            return currentBossItem != null;
        }

        public static FriendItemV2 GetFriendItemWithAvatarId(int avatarId)
        {
            // A linear scan that returns the first friend with the given avatar id, or null when
            // none matches.
            int i = 0;
            while (i < friendItemList.Count)
            {
                if (avatarId == friendItemList[i].GetAvatarId())
                {
                    return friendItemList[i];
                }
                i++;
            }
            return null;
        }

        public static void AddFriendItem(FriendItemV2 friendItem)
        {
            // Skips an item that List.Contains already finds, so the same item is cached only
            // once.
            if (!friendItemList.Contains(friendItem))
            {
                friendItemList.Add(friendItem);
            }
        }

        public static void ClearFriendItems()
        {
            friendItemList.Clear();
        }

        public static void UpdateRankList(int rankingType, int rankDataVersion, List<RankPlayerItem> rankitems)
        {
            // Replaces the whole list for the ranking type and records its version; the list
            // reference is stored, not copied.
            totalChallengeAchievementDamageRankingList[rankingType] = rankitems;
            rankDataVersionList[rankingType] = rankDataVersion;
        }

        public static List<RankPlayerItem> GetTotalChallengeAchievementDamageRankingList(int rankingType)
        {
            return totalChallengeAchievementDamageRankingList[rankingType];
        }

        public static int GetRankDataVersion(int rankingType)
        {
            return rankDataVersionList[rankingType];
        }

        public static void Reset()
        {
            // Clears only the ranking lists; the boss item, versions, friends and rewards remain.
            for (int i = 0; i < totalChallengeAchievementDamageRankingList.Length; i++)
            {
                totalChallengeAchievementDamageRankingList[i] = null;
            }
        }

        public static int GetWorldBossCoinCount(byte coinType)
        {
            // Types other than normal and mirror read as 0 here, and the setter below ignores
            // them.
            if (coinType == COIN_TYPE_NORMAL)
            {
                return LanraRaGameDataV2.GetInstance().GetIntHD("WorldBossCoinCount");
            }
            else if (coinType == COIN_TYPE_MIRROR)
            {
                return LanraRaGameDataV2.GetInstance().GetIntHD("WorldBossMirrorCoinCount");
            }

            return 0;
        }

        public static void SetWorldBossCoinCount(int count, int coinType)
        {
            if (coinType == COIN_TYPE_NORMAL)
            {
                LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossCoinCount", count);
            }
            else if (coinType == COIN_TYPE_MIRROR)
            {
                LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossMirrorCoinCount", count);
            }
        }

        public static void SetWorldBossRequestVersion(int worldBossRequestVersion, int worldBossType)
        {
            // worldBossType must be 0 or 1, the two entries allocated in Init.
            worldBossRequestVersionList[worldBossType] = worldBossRequestVersion;
        }

        public static int GetWorldBossRequestVersion(int worldBossType)
        {
            return worldBossRequestVersionList[worldBossType];
        }

        public static bool ValidFirstShow()
        {
            // True until ClearFirstShow writes 1 to the flag.
            return LanraRaGameDataV2.GetInstance().GetIntHD("WorldBossFirstShow") == 0;
        }

        public static void ClearFirstShow()
        {
            LanraRaGameDataV2.GetInstance().SetIntHD("WorldBossFirstShow", 1);
        }

        public static void SetWorldBossExchangeItems(List<ExchangeItem> exchangeItems, byte coinType)
        {
            // The caller's list is stored and sorted in place with ExchangeItem.CompareRank, so
            // the caller sees the new order too.
            worldBossExchangeItems[coinType] = exchangeItems;
            worldBossExchangeItems[coinType].Sort(new Comparison<ExchangeItem>(ExchangeItem.CompareRank));
        }

        public static List<ExchangeItem> GetWorldBossExchangeItems(byte type)
        {
            return worldBossExchangeItems[type];
        }

        public static void SetWorldBossRankRewardItems(Dictionary<int, List<RankRewardItem>> rankRewardItems)
        {
            worldBossRankRewardItems = rankRewardItems;

            // Each reward list is sorted in place by RankRewardItem.CompareLv;
            // GetWorldBossRankRewardItems returns null for a level with no entry.
            foreach (List<RankRewardItem> rewards in worldBossRankRewardItems.Values)
            {
                rewards.Sort(new Comparison<RankRewardItem>(RankRewardItem.CompareLv));
            }
        }

        public static List<RankRewardItem> GetWorldBossRankRewardItems(int lv)
        {
            if (!worldBossRankRewardItems.ContainsKey(lv))
            {
                return null;
            }
            return worldBossRankRewardItems[lv];
        }

        public static int GetSelectedBossID()
        {
            int bossId;
            BossItem bossItem = GetBossItem();

            // Needs a boss item to be set. A boss under a group gives its own id; otherwise the
            // first unlocked boss for the player's highest difficulty is chosen.
            if (bossItem.IsUnderGroup())
            {
                bossId = bossItem.GetBossId();
            }
            else
            {
                bossId = WorldBossGeneralLogicData.GetFirstUnlockBossIdWithDifficulty(PlayerGeneralLogicV2.GetMaxLevelDify());
            }

            return bossId;
        }

        public static void SetWorldBossUserRankData(GetWorldBossUserRankNumReadPacket packet)
        {
            getWorldBossUserRankNumReadPacket = packet;
        }

        public static int GetWorldBossUserRank()
        {
            // int.MinValue marks that no rank packet has arrived yet; the total below uses the
            // same value.
            if( getWorldBossUserRankNumReadPacket == null )
            {
                return int.MinValue;
            }
            return getWorldBossUserRankNumReadPacket.Rank;
        }

        public static int GetWorldBossUserRankTotalNum()
        {
            if (getWorldBossUserRankNumReadPacket == null)
            {
                return int.MinValue;
            }
            return getWorldBossUserRankNumReadPacket.TotalNum;
        }

        public static RankRewardItem GetCurrentUserRankReward()
        {
            if (getWorldBossUserRankNumReadPacket == null)
            {
                return null;
            }

            RankRewardItem rewardItem = null;
            // Keeps the item with the smallest count among code types 1 and 2, and on a tie keeps
            // the earlier one. For counts 50 (type 1), 10 (type 3) and 30 (type 2), the result is
            // the item with 30. With no qualifying item it returns null.
            foreach (RankRewardItem item in getWorldBossUserRankNumReadPacket.RewardItems)
            {
                if (item.GetCodeType() != 1 && item.GetCodeType() != 2)
                    continue;

                if (rewardItem != null && rewardItem.GetCounts() <= item.GetCounts())
                    continue;

                rewardItem = item;
            }

            return rewardItem;
        }

        public static RankRewardItem GetNextRewardItem()
        {
            if (getWorldBossUserRankNumReadPacket == null)
            {
                return null;
            }

            RankRewardItem rewardItem = null;
            // Same selection as GetCurrentUserRankReward, applied to the packet's next reward
            // items.
            foreach (RankRewardItem item in getWorldBossUserRankNumReadPacket.NextRewardItems)
            {
                if (item.GetCodeType() != 1 && item.GetCodeType() != 2)
                    continue;

                if (rewardItem != null && rewardItem.GetCounts() <= item.GetCounts())
                    continue;

                rewardItem = item;
            }

            return rewardItem;
        }

        public static int ConvertRankingTypeToWorldBossType(int rankingType)
        {
            // Ranking type 1 maps to normal and 2 to mirror; any other value, including 0, falls
            // back to normal.
            switch (rankingType)
            {
                case 1:
                    return COIN_TYPE_NORMAL;

                case 2:
                    return COIN_TYPE_MIRROR;

                default:
                    return COIN_TYPE_NORMAL;
            }
        }

        public static int ConvertWorldBossToRankingType(int worldBossType)
        {
            // Level type 300 gives ranking type 0 and 310 gives 1; any other level type also gives
            // 0.
            if(worldBossType == 300)
            {
                return 0;
            }
            else if(worldBossType == 310)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        // The names callers use for the members above.
        public static FriendItemV2 GetFriendIfNeedByID(int avatarId) { return GetFriendItemWithAvatarId(avatarId); }
        public static void SetNowViewFriend(FriendItemV2 friendItem) { AddFriendItem(friendItem); }
        public static int GetWorldBossCoin(byte coinType) { return GetWorldBossCoinCount(coinType); }
        public static bool HasCurrentWorldBoss() { return HasBossItem(); }
        public static BossItem GetCurrentWorldBoss() { return GetBossItem(); }
        public static BossItem GetCurBossItem() { return GetBossItem(); }
        public static RankRewardItem GetLastRankReward() { return GetCurrentUserRankReward(); }
        public static RankRewardItem GetNextRankReward() { return GetNextRewardItem(); }
        public static List<RankPlayerItem> GetRankPlayerItemList(int rankingType) { return GetTotalChallengeAchievementDamageRankingList(rankingType); }
        /// <summary>
        /// Both reset aliases clear the ranking lists only; the current boss item stays set.
        /// </summary>
        public static void ResetCurBossItem() { Reset(); }
        public static void ResetBackupBossItem() { Reset(); }
        public static bool HasCurBossItem() { return HasBossItem(); }
        public static bool NeedShowHintDialog() { return ValidFirstShow(); }
        public static void HintDialogSaved() { ClearFirstShow(); }

        public static int getRankLevelCycle(int bossLevel) { return WorldBossGeneralLogicData.getBossLevelCycle(bossLevel); }
        /// <summary>The boss slot of a world boss level, by its level type: 300 (the fox's) is 0, 310 (the mirror's) 1.</summary>
        public static int GetBossIndex(int levelId) { return ConvertWorldBossToRankingType(MapGeneralLogicV2.GetLevelMetaData((short)levelId).GetLevelType()); }
        /// <summary>The boss type (normal or mirror) whose rewards a ranking type lists.</summary>
        public static int GetBossRewardMode(int rankingType) { return ConvertRankingTypeToWorldBossType(rankingType); }

        /// <summary>The event is open when the table enables it and the server has sent a boss.</summary>
        public static bool CheckWorldBossOpenStatus() { return WorldBossGeneralLogicData.enabled && HasBossItem(); }

        /// <summary>
        /// GetHistoryAuctionCost is the only instance member, and callers reach it through this
        /// single instance.
        /// </summary>
        private static readonly WorldBossGeneralLogic instance = new WorldBossGeneralLogic();
        public static WorldBossGeneralLogic GetInstance() { return instance; }

        /// <summary>The current boss's level (1 to 3), which makes its level play harder; 0 with no boss.</summary>
        public int GetHistoryAuctionCost() { return HasBossItem() ? GetBossItem().GetBossLevel() : 0; }
    }
}
