/*
 * Tracks the returning-player activity through three pieces of state: a status byte set from
 * outside, the step id list handed in through SetReturnStepIDList, and the reward rows that Init
 * loads from Data/OldPlayerReturnData. IsActivityOn, IsActivityNoneNull and IsCanReceiveStep each
 * compare the status byte against the values named by the private open constants.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class OldPlayerReturnGeneralLogic
    {
        private const int ACTIVITY_OPEN_OFF = 0;
        private const int ACTIVITY_OPEN_ON = 1;
        private const int ACTIVITY_OPEN_ENDED = 2;
        private const int ACTIVITY_OPEN_NULL = 3;
        public const int ACTIVITY_INFO_COLSED = 0;
        public const int ACTIVITY_INFO_APPLIED = 1;
        public const int ACTIVITY_INFO_DEFAULT = 2;
        private static List<int> mReturnIDList;
        private static List<RewardItem> mRewardItemList;
        /// <summary>
        /// Starts at 3, so IsActivityNoneNull and IsCanReceiveStep are false until
        /// SetActivityStatus runs.
        /// </summary>
        private static byte mActivityStatus = 3;

        public static void Init()
        {
            LoadRewardData();
        }

        public static void SetActivityStatus(byte v)
        {
            mActivityStatus = v;
        }

        public static bool IsActivityOn()
        {
            return (mActivityStatus == 1);
        }

        public static bool IsActivityNoneNull()
        {
            return (mActivityStatus != 3);
        }

        public static bool IsCanReceiveStep()
        {
            // Steps can still be received after the activity has ended (2), not only while it is
            // on (1).
            return ((mActivityStatus == 1) || (mActivityStatus == 2));
        }

        public static void SetReturnStepIDList(List<int> IDList)
        {
            mReturnIDList = IDList;
        }

        public static List<int> GetReturnStepIDList()
        {
            return mReturnIDList;
        }

        public static List<int> GetStepIDList()
        {
            // Same list as GetReturnStepIDList; it is null until SetReturnStepIDList is called.
            return mReturnIDList;
        }

        public static List<RewardItem> GetRewardItemList()
        {
            return mRewardItemList;
        }

        public static void LoadRewardData()
        {
            int index;
            string str = ((TextAsset) AssetBundleData.GetLoadedDataByPath("Data/OldPlayerReturnData")).text;
            string[] strArray = str.Split(new char[] { '\n' });
            index = 0;
            while (index < strArray.Length)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
                index++;
            }
            int num2 = index - 1;
            mRewardItemList = new List<RewardItem>(num2 + 1);
            for (int i = 1; i <= num2; i++)
            {
                string[] items = strArray[i].Split(new char[] { '\t' });
                // Column 0 goes first and column 1 last, with columns 2 to 7 between. A row with
                // fewer than 8 columns throws IndexOutOfRangeException.
                RewardItem item2 = new RewardItem(int.Parse(items[0]), int.Parse(items[2]), int.Parse(items[3]), int.Parse(items[4]), int.Parse(items[5]), int.Parse(items[6]), int.Parse(items[7]), int.Parse(items[1]));
                mRewardItemList.Add(item2);
            }
        }
    }
}
