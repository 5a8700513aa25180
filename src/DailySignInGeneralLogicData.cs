/*
 * Loads the serial login award table into a list of DailySignInItem objects and exposes it
 * alongside two lookup tables keyed by the TYPE* constants. Init must run before
 * GetDailySignInData, which returns the stored list object itself.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class DailySignInGeneralLogicData
	{
		private const string TEACH_DATA_PATH = "Data/SerialLoginAwardData";

		/// <summary>
		/// Indexed by award type 0..10: TYPEMONEY (1) gives text 10956 and TYPEINTORO (10) gives
		/// 14937, while positions 0, 4 and 9 hold 0.
		/// </summary>
		public static readonly int[] AWARDTYPE_STRINGID_TABLE = new int[]
		{
			0,
			10956,
			10957,
			10958,
			0,
			10959,
			10960,
			10961,
			10962,
			0,
			14937
		};

		public const int TYPEMONEY = 1;

		public const int TYPELOVEPOST = 2;

		public const int TYPECOSTUME = 3;

		public const int TYPEHELPHAND = 4;

		public const int TYPEPHYSIC = 5;

		public const int TYPEITEM = 6;

		public const int TYPEWEAPON = 7;

		public const int TYPEPLANET_BOX = 8;

		public const int TYPESKILL = 9;

		public const int TYPEINTORO = 10;

		/// <summary>
		/// Also indexed by award type 0..10 with eleven entries, so a new TYPE constant needs an
		/// entry in both tables.
		/// </summary>
		public static readonly int[] TYPE_ITEM_MAP = new int[]
		{
			0,
			3,
			4,
			2,
			0,
			0,
			1,
			5,
			6,
			7,
			8
		};

		private static SafeList<DailySignInItem> DAILYSIGNINDATA;

		public static void Init()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/SerialLoginAwardData") as TextAsset;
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
			int num = i - 1;
			// Filled with Add, so file row 1 lands at index 0, unlike the tables in the other
			// files, which store row i at index i.
			DailySignInGeneralLogicData.DAILYSIGNINDATA = new SafeList<DailySignInItem>();
			for (i = 1; i <= num; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				int id = int.Parse(array2[0]);
				// Cell 1 gives the pair count n, and pair j is read from cells 2 + 2j and 3 + 2j:
				// with n = 2 the pairs are cells 2,3 and 4,5. A row with fewer than 2 + 2n cells
				// throws.
				int num2 = int.Parse(array2[1]);
				int[] array3 = new int[num2];
				int[] array4 = new int[num2];
				for (int j = 0; j < num2; j++)
				{
					array3[j] = int.Parse(array2[j * 2 + 2]);
					array4[j] = int.Parse(array2[j * 2 + 3]);
				}
				DailySignInGeneralLogicData.DAILYSIGNINDATA.Add(new DailySignInItem(id, num2, array3, array4));
			}
		}

		public static SafeList<DailySignInItem> GetDailySignInData()
		{
			return DailySignInGeneralLogicData.DAILYSIGNINDATA;
		}

        // The names callers use for the members above.
        public static SafeList<DailySignInItem> GetDailySignInList() { return GetDailySignInData(); }
        public static void woo() { Init(); }
        public static int[] wom { get { return AWARDTYPE_STRINGID_TABLE; } }
        public static int[] BonusTypeTranslator { get { return TYPE_ITEM_MAP; } }
	}
}
