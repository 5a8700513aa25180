/*
 * Holds the market's static state: the sorted item list, the sorted buy-back list, the active tab,
 * a selling flag and a refresh flag. The refresh time is read once from PriceData in Init. Setting
 * the tab also tells MarketPageManager to switch its dashboard, when that object is in the scene.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MarketGeneralLogic
    {
        private const int ID_NONE = -1;

        private static int mMarketType = 0;
        private static int mRefreshTime = 60;
        private static bool mIsBuyBack = false;
        private static bool mIsCanRefresher = false;
        private static List<ExchangeItem> mItemList = new List<ExchangeItem>();
        private static List<ExchangeItem> mBuyBackList = new List<ExchangeItem>();

        public static void Init()
        {
            mRefreshTime = PriceData.GetFreshPrice();
        }

        public static void SetItems(List<ExchangeItem> items)
        {
            // Keeps the caller's list and sorts it in place, so the caller sees the new order too.
            mItemList = items;
            mItemList.Sort(new Comparison<ExchangeItem>(ExchangeItem.ExchangeSorter));
        }

        public static void SetItems(List<ExchangeItem> refresh, int nType)
        {
            // nType is not read; this overload only fills the buy-back list, sorted in place like
            // the other.
            mBuyBackList = refresh;
            mBuyBackList.Sort(new Comparison<ExchangeItem>(ExchangeItem.ExchangeSorter));
        }

        public static List<ExchangeItem> GetItems()
        {
            return mItemList;
        }

        public static List<ExchangeItem> GetBuyBackItems()
        {
            return mBuyBackList;
        }

        // 切换商店标签 切换标签页
        public static void SetMarketType(int type)
        {
            mMarketType = type;
            // With no MarketPageManager in the scene, only the stored type changes.
            if (GameObject.Find("MarketPageManager") != null)
            {
                GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().SetDashBoard(type);
            }
        }

        public static int GetMarketType()
        {
            return mMarketType;
        }

        public static int GetRefreshTime()
        {
            return mRefreshTime;
        }

        public static bool GetIsSelling()
        {
            return mIsBuyBack;
        }

        public static void SetIsSelling(bool isSelling)
        {
            mIsBuyBack = isSelling;
        }

        public static void SetMarketFlag(int flag, int time)
        {
            // True only when both values are -1; for example, flag -1 with time 30 gives false.
            mIsCanRefresher = time == ID_NONE && flag == ID_NONE;
        }

        public static bool GetRefreshFlag()
        {
            return mIsCanRefresher;
        }

        // The names callers use for the members above.
        public static List<ExchangeItem> GetNormalItems() { return GetItems(); }
        /// <summary>
        /// Returns the same list as GetNormalItems.
        /// </summary>
        public static List<ExchangeItem> GetSeniorItems() { return GetItems(); }
        public static bool SeniorMarketOpen() { return GetRefreshFlag(); }
    }
}
