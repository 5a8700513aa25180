/*
 * Loads the sign-in bonus table into three index-aligned static lists. One of two assets is chosen
 * by the month of the device clock: odd months (January = 1) load AND_DAILYBONUSDATA_PATH and even
 * months IOS_DAILYBONUSDATA_PATH. Init must run before the lists or their aliases are read.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class DailyBonusGeneralLogicData
	{
		public const string AND_DAILYBONUSDATA_PATH = "Data/SignInBonus";

		public const string IOS_DAILYBONUSDATA_PATH = "Data/SignInBonus_02";

		public const int MAXSIGNINDAYSNUM = 28;

		public const int SIGNIN_GOLD_TYPE = 1;

		public const int SIGNIN_EQUIP_TYPE = 2;

		public const int SIGNIN_ENERGY_TYPE = 3;

		public const int SIGNIN_ITEM_TYPE = 4;

		public const int SIGNIN_ENERYBOX_TYPE = 5;

		public static int SignInDayBonusListLen;

		public static SafeList<int> DayCountTbl;

		public static SafeList<int> DayBonusID;

		public static SafeList<int> DayBonusNum;

		public static void Init()
		{
			DateTime now = DateTime.Now;
			// Uses local time at the moment Init runs, so the table does not switch when the month
			// changes unless Init runs again.
			string message = (now.Month % 2 != 0) ? "Data/SignInBonus" : "Data/SignInBonus_02";
			TextAsset textAsset = AssetBundleData.Load(message) as TextAsset;
			string[] array = textAsset.text.Split(new char[]
			{
				"\n"[0]
			});
			int i;
			for (i = 0; i < array.Length; i++)
			{
				if (array[i].Length < 1)
				{
					break;
				}
			}
			// At most 28 rows are kept, so a file with 40 data rows gives 28. An empty asset gives
			// -1, so the lists are built with size 0 and the loop is skipped.
			DailyBonusGeneralLogicData.SignInDayBonusListLen = Mathf.Min(28, i - 1);
			DailyBonusGeneralLogicData.DayCountTbl = new SafeList<int>(DailyBonusGeneralLogicData.SignInDayBonusListLen + 1);
			DailyBonusGeneralLogicData.DayBonusID = new SafeList<int>(DailyBonusGeneralLogicData.SignInDayBonusListLen + 1);
			DailyBonusGeneralLogicData.DayBonusNum = new SafeList<int>(DailyBonusGeneralLogicData.SignInDayBonusListLen + 1);
			for (i = 1; i <= DailyBonusGeneralLogicData.SignInDayBonusListLen; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				// Rows with fewer than three cells are skipped and keep their default slots.
				if (array2.Length >= 3)
				{
					DailyBonusGeneralLogicData.DayCountTbl[i] = int.Parse(array2[0]);
					DailyBonusGeneralLogicData.DayBonusID[i] = int.Parse(array2[1]);
					DailyBonusGeneralLogicData.DayBonusNum[i] = int.Parse(array2[2]);
				}
			}
		}

        // The names callers use for the members above.
        public static void wnz() { Init(); }
        // The daily bonus dialog's names: the days kept, each day's bonus type (SIGNIN_*_TYPE,
        // column 1) and its amount, or for an item the item's id (column 2).
        public static int TotalNum { get { return SignInDayBonusListLen; } }
        public static SafeList<int> BonusTypeArray { get { return DayBonusID; } }
        public static SafeList<int> BonusDetails { get { return DayBonusNum; } }
	}
}
