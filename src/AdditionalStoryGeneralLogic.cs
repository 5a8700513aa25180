/*
 * Holds the state of additional stories, with four dictionaries keyed by story type: the server's
 * sync packet, rank rewards, exchange items and the user's rank packet. Init must create them
 * before any other call. Each setter replaces the entry for its type, and UpdateStoryInfo also
 * copies each level's evaluation into the level metadata. Readers that index storyInfoDict
 * directly throw for a type whose packet has not arrived; HasStoryInfo checks for that first.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	public class AdditionalStoryGeneralLogic
	{
		private static Dictionary<AdditionalStoryType, AdditionalStorySyncInfoPacket> storyInfoDict;
		private static Dictionary<AdditionalStoryType, List<RankRewardItem>> rankRewardDict;
		private static Dictionary<AdditionalStoryType, List<ExchangeItem>> exchangeItemDict;
		private static Dictionary<AdditionalStoryType, GetAdditionalStoryUserRankNumReadPacket> userRankDict;
		public static void Init()
		{
			AdditionalStoryGeneralLogic.storyInfoDict = new Dictionary<AdditionalStoryType, AdditionalStorySyncInfoPacket>();
			AdditionalStoryGeneralLogic.rankRewardDict = new Dictionary<AdditionalStoryType, List<RankRewardItem>>();
			AdditionalStoryGeneralLogic.exchangeItemDict = new Dictionary<AdditionalStoryType, List<ExchangeItem>>();
			AdditionalStoryGeneralLogic.userRankDict = new Dictionary<AdditionalStoryType, GetAdditionalStoryUserRankNumReadPacket>();
		}
		public static void UpdateStoryInfo(AdditionalStorySyncInfoPacket pAdditionalStoryInfo)
		{
			// Replaces the whole packet for the type, so a SetStoryCoin change made earlier is
			// lost here.
			AdditionalStoryGeneralLogic.storyInfoDict[pAdditionalStoryInfo.StoryType] = pAdditionalStoryInfo;
			using (Dictionary<int, AdditionalStoryLevel>.Enumerator enumerator = pAdditionalStoryInfo.LevelDict.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
                    var keyValuePair = enumerator.Current;
					// Level keys are narrowed to short for the lookup; a level with no metadata is
					// skipped.
					LevelMetaDataV2 levelMetaDataV = MapGeneralLogicV2.zqn((short)keyValuePair.Key);
					if (levelMetaDataV != null)
					{
                        levelMetaDataV.SetEvaluation((int)keyValuePair.Value.Evaluation);
					}
				}
			}
		}
		public static bool IsStoryActive(AdditionalStoryType pType)
		{
            // Throws KeyNotFoundException when no info packet has arrived for the type; the same
            // holds for GetTotalPoint, GetEndTime, HasGottenReward, GetStoryCoin and SetStoryCoin.
            return AdditionalStoryGeneralLogic.storyInfoDict[pType].aozi;
		}
		public static void SetRankRewards(Dictionary<int, List<RankRewardItem>> pRankRewardData)
		{
			using (Dictionary<int, List<RankRewardItem>>.ValueCollection.Enumerator enumerator = pRankRewardData.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
				    var value = enumerator.Current;
					// Sorts the caller's lists in place with RankRewardItem.zcf, and the same list
					// objects are then stored.
					value.Sort(new System.Comparison<RankRewardItem>(RankRewardItem.zcf));
				}
			}
			using (Dictionary<int, List<RankRewardItem>>.Enumerator enumerator2 = pRankRewardData.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
				    var keyValuePair = enumerator2.Current;
					// Integer keys are cast to story types; types absent from this data keep their
					// earlier rewards.
					AdditionalStoryGeneralLogic.rankRewardDict[(AdditionalStoryType)keyValuePair.Key] = keyValuePair.Value;
				}
			}
		}
        public static void SetUserRankNum(GetAdditionalStoryUserRankNumReadPacket pInitAdditionalStoryUserRankNumData)
        {
            // The newest packet for the type replaces the previous one.
            AdditionalStoryGeneralLogic.userRankDict[pInitAdditionalStoryUserRankNumData.StoryType] = pInitAdditionalStoryUserRankNumData;
        }
        public static List<RankRewardItem> GetRankRewards(AdditionalStoryType pType)
        {
            if (AdditionalStoryGeneralLogic.rankRewardDict.ContainsKey(pType))
            {
                return AdditionalStoryGeneralLogic.rankRewardDict[pType];
            }
            // Null when no rewards were set for the type, unlike GetExchangeItems, which returns
            // an empty list.
            return null;
        }
        public static int GetTotalPoint(AdditionalStoryType pType)
        {
            return AdditionalStoryGeneralLogic.storyInfoDict[pType].TotalPoint;
        }
        public static System.DateTime GetEndTime(AdditionalStoryType pType)
        {
            // ToLocalTime treats a value of unspecified kind as UTC, and a value already local is
            // returned unchanged.
            return GlobalVars.aut(AdditionalStoryGeneralLogic.storyInfoDict[pType].CurrentEndTime).ToLocalTime();
        }
        /// <summary>
        /// Among the user's reward items with GetCondition() == 3 it keeps the one with the highest GetMinPoint();
        /// ties keep the first. Null if the rank packet for this type never arrived or nothing
        /// matches.
        /// </summary>
        public static RankRewardItem GetBestRankReward(AdditionalStoryType pType)
        {
            if (!AdditionalStoryGeneralLogic.userRankDict.ContainsKey(pType))
            {
                return null;
            }
            RankRewardItem result = null;
            foreach (RankRewardItem current in AdditionalStoryGeneralLogic.userRankDict[pType].RewardItems)
            {
                if (current.GetCondition() == 3)
                {
                    if (result != null)
                    {
                        // Example: condition-3 items with minimum points 100, 300 and 300, in that
                        // order, leave the first 300 item.
                        if (result.GetMinPoint() >= current.GetMinPoint())
                        {
                            continue;
                        }
                    }
                    result = current;
                }
            }
            return result;
        }
        public static bool HasGottenReward(AdditionalStoryType pType, int pId)
        {
            return AdditionalStoryGeneralLogic.storyInfoDict[pType].GottenRewardItems.Contains(pId);
        }
        public static int GetStoryCoin(AdditionalStoryType pType)
        {
            return AdditionalStoryGeneralLogic.storyInfoDict[pType].StoryCoin;
        }
        public static void SetStoryCoin(AdditionalStoryType pType, int pNew)
        {
            // Writes into the stored packet, so the change lasts until the next UpdateStoryInfo
            // replaces that packet.
            AdditionalStoryGeneralLogic.storyInfoDict[pType].StoryCoin = pNew;
        }
        public static List<ExchangeItem> GetExchangeItems(AdditionalStoryType pType)
        {
            if (AdditionalStoryGeneralLogic.exchangeItemDict.ContainsKey(pType))
            {
                return AdditionalStoryGeneralLogic.exchangeItemDict[pType];
            }
            return new List<ExchangeItem>();
        }
        /// <summary>
        /// Sorts the given list in place with ExchangeSorter and stores that same list.
        /// </summary>
        public static void SetExchangeItems(AdditionalStoryType pType, List<ExchangeItem> pExchangeItems)
        {
            pExchangeItems.Sort(new System.Comparison<ExchangeItem>(ExchangeItem.ExchangeSorter));
            AdditionalStoryGeneralLogic.exchangeItemDict[pType] = pExchangeItems;
        }

        // The names callers use for the members above.
        public static List<RankRewardItem> apvt(AdditionalStoryType pType) { return GetRankRewards(pType); }
        public static System.DateTime GetAdditionalStoryEndTime(AdditionalStoryType pType) { return GetEndTime(pType); }
        public static RankRewardItem GetPlayerRankRewardItem(AdditionalStoryType pType) { return GetBestRankReward(pType); }
        public static bool IsStoryOpen(AdditionalStoryType pType) { return IsStoryActive(pType); }
        /// <summary>
        /// Lets callers check for a stored packet before they call the readers that would throw
        /// without one.
        /// </summary>
        public static bool HasStoryInfo(AdditionalStoryType pType) { return AdditionalStoryGeneralLogic.storyInfoDict.ContainsKey(pType); }
    }
}
