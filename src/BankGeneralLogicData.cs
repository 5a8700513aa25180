/*
 * Builds the in-game store catalogue for the platform in GlobalVars.Plat and looks up names,
 * prices and crystal amounts in it. GetProductIds, GetProductNames, GetProductPrices and
 * GetProductCrystals each return a per-platform array, and entries at the same index describe the
 * same product. GetStoreItems zips the first three into StoreItem objects, and the name, price and
 * index lookups rebuild or rescan these arrays on every call. A separate set of three fixed
 * parallel arrays maps a template id to a crystal amount and a cost. No state is kept between
 * calls, and a platform with no case makes the array methods throw InvalidStateException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
	public class BankGeneralLogicData
	{
		/// <summary>
		/// Template 4 sits at index 2 of IOS_ITEM_ITEMID_ARR, so GetGainedJewel(4) gives 25 and
		/// GetCost(4) gives 48 * 10 = 480.
		/// </summary>
		public const int MonthlyCardTemplateId = 4;

		/// <summary>
		/// Template 5 sits at index 3, so GetGainedJewel(5) gives 30 and GetCost(5) gives 60 * 10 =
		/// 600.
		/// </summary>
		public const int PlanetTimeLimitedPackCardTemplateId = 5;

		public const int MonthlyCardPurchaseSolidContinuousComplementDays = 30;

		public const int PlanetTimeLimitedPackDisplayTimeDays = 180;

		/// <summary>
		/// Template ids searched by GetItemIndex. The two arrays below are parallel to this one,
		/// all 23 entries long, so position k of each belongs to the same template. Adding an id
		/// means adding a value at the same position in both of the others.
		/// </summary>
		private static readonly int[] IOS_ITEM_ITEMID_ARR = new int[]
		{
			1,
			3,
			4,
			5,
			6,
			10,
			15,
			17,
			20,
			25,
			30,
			41,
			50,
			52,
			56,
			60,
			201,
			202,
			203,
			204,
			205,
			206,
			207
		};

		/// <summary>
		/// Crystal amount per template, read by GetGainedJewel at the position GetItemIndex finds.
		/// </summary>
		private static readonly int[] IOS_ITEM_GAINEDJEWEL_ARR = new int[]
		{
			6,
			18,
			25,
			30,
			40,
			68,
			98,
			113,
			128,
			163,
			198,
			263,
			328,
			388,
			518,
			648,
			1,
			3,
			8,
			12,
			18,
			28,
			30
		};

		/// <summary>
		/// Cost per template, multiplied by 10 in GetCost; template 207 sits in the last position
		/// and gives 60 * 10 = 600.
		/// </summary>
		private static readonly int[] IOS_ITEM_COST_ARR = new int[]
		{
			12,
			36,
			48,
			60,
			72,
			120,
			180,
			200,
			240,
			300,
			360,
			500,
			600,
			740,
			980,
			1180,
			12,
			12,
			15,
			25,
			40,
			50,
			60
		};

		/// <summary>
		/// Zips ids, names and prices by position into one StoreItem per product id. The id array
		/// sets the count, so the name and price arrays for the platform must be at least as long
		/// or the indexing throws. A platform whose id array is empty gives an empty list.
		/// </summary>
		public static List<StoreItem> GetStoreItems()
		{
			string[] array = BankGeneralLogicData.GetProductIds();
			string[] array2 = BankGeneralLogicData.GetProductNames();
			string[] array3 = BankGeneralLogicData.GetProductPrices();
			List<StoreItem> list = new List<StoreItem>();
			for (int i = 0; i < array.Length; i++)
			{
				// Only id, name and price come from the tables; the seven numeric arguments are
				// all passed as 0.
				StoreItem item = new StoreItem(array[i], array2[i], array3[i], 0, 0, 0, 0, 0, 0, 0);
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Returns the product ids for the current platform in catalogue order. The position of
		/// each id is what ties it to the name, price and crystal entries of the other three
		/// methods.
		/// </summary>
		public static string[] GetProductIds()
		{
			// GlobalVars.Plat is read on every call, so a change to it takes effect at the next
			// lookup. Platforms are not grouped the same way in all four catalogue methods,
			// because a few leave the shared group in some of them. An edit to one list therefore
			// has to be checked against the same platform's branch in the other three.
			switch (GlobalVars.Plat)
			{
			case VersionInfo.PlatID.In:
			case VersionInfo.PlatID.Hw:
			case VersionInfo.PlatID.Uc:
			case VersionInfo.PlatID.Ky:
			case VersionInfo.PlatID.Flyme:
			case VersionInfo.PlatID.Asy:
			case VersionInfo.PlatID.Sdk4399:
			case VersionInfo.PlatID._360:
			case VersionInfo.PlatID.Oppo:
			case VersionInfo.PlatID.Baidu:
			case VersionInfo.PlatID.Lgt:
			case VersionInfo.PlatID.Tb:
			case VersionInfo.PlatID.Dm:
			case VersionInfo.PlatID.Yyh:
			case VersionInfo.PlatID.Meizi:
			case VersionInfo.PlatID.Amz:
			case VersionInfo.PlatID.Gp:
			case VersionInfo.PlatID.Xm:
			case VersionInfo.PlatID.Jp:
			case VersionInfo.PlatID.Gf:
			case VersionInfo.PlatID.Tj:
			case VersionInfo.PlatID.Fj:
			case VersionInfo.PlatID.Ky_:
			case VersionInfo.PlatID.SouGouIn:
			case VersionInfo.PlatID.Sgjoy:
				return new string[]
				{
					"FirstHardCoin330",
					"FirstHardCoin2560",
					"FirstHardCoin6560",
					"FirstHardCoin12960",
					"HardCoin60",
					"HardCoin330",
					"HardCoin1430",
					"HardCoin3860",
					"HardCoin8088",
					"GiftHardCoin300",
					"GiftBag1",
					"GiftBag2",
					"GiftBag3"
				};
			// The first id here is empty, so GetProductName(string.Empty) returns this branch's
			// first name.
			case VersionInfo.PlatID.Tapjoy:
				return new string[]
				{
					string.Empty,
					"com.vqw.bhxy.2usd",
					"com.vqw.bhxy.4usd",
					"com.vqw.bhxy.10usd",
					"com.vqw.bhxy.20usd",
					"com.vqw.bhxy.40usd",
					"com.vqw.bhxy.60usd",
					"com.vqw.bhxy.80usd",
					"com.vqw.bhxy.100usd",
					"bhxymonthlycard"
				};
			// An empty catalogue: GetStoreItems returns an empty list and every id, name or price
			// lookup misses.
			case VersionInfo.PlatID.Uc_:
				return new string[0];
			case VersionInfo.PlatID.Indo1:
			case VersionInfo.PlatID.Indo2:
				return new string[]
				{
					"crystal590_once",
					"crystal110_ios",
					"crystal208",
					"crystal595",
					"crystal1212",
					"crystal2385",
					"crystal3779",
					"crystal4780",
					"crystal6151"
				};
			case VersionInfo.PlatID.Unity_Eng:
			case VersionInfo.PlatID.Unity_SEng:
				return new string[]
				{
					"enfirsthardcoin330",
					"enhardcoin60",
					"enhardcoin330",
					"enhardcoin1430",
					"enhardcoin3860",
					"enhardcoin8088",
					"mpass3300"
				};
			case VersionInfo.PlatID.SDK_Us:
			case VersionInfo.PlatID.SEClinet_Us:
				return new string[]
				{
					"usfirsthardcoin330",
					"ushardcoin60",
					"ushardcoin330",
					"ushardcoin1430",
					"ushardcoin3860",
					"ushardcoin8088",
					"usmpass3300"
				};
			case VersionInfo.PlatID.Unity_Jpn:
			case VersionInfo.PlatID.SDK_Jp:
				return new string[]
				{
					"jpfirsthardcoin400",
					"jphardcoin70",
					"jphardcoin420",
					"jphardcoin880",
					"jphardcoin1520",
					"jphardcoin2400v2",
					"jphardcoin4200v2",
					"jphardcoin8800",
					"jpmpass3300v2"
				};
			}
			// Reached for any platform not named above; GetStoreItems, GetProductName and the
			// aliases built on them throw as well.
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Display names, index-aligned with GetProductIds for the same platform.
		/// </summary>
		private static string[] GetProductNames()
		{
			switch (GlobalVars.Plat)
			{
			case VersionInfo.PlatID.In:
			case VersionInfo.PlatID.Hw:
			case VersionInfo.PlatID.Uc:
			case VersionInfo.PlatID.Ky:
			case VersionInfo.PlatID.Flyme:
			case VersionInfo.PlatID.Asy:
			case VersionInfo.PlatID.Sdk4399:
			case VersionInfo.PlatID._360:
			case VersionInfo.PlatID.Oppo:
			case VersionInfo.PlatID.Baidu:
			case VersionInfo.PlatID.Dm:
			case VersionInfo.PlatID.Yyh:
			case VersionInfo.PlatID.Meizi:
			case VersionInfo.PlatID.Amz:
			case VersionInfo.PlatID.Gp:
			case VersionInfo.PlatID.Xm:
			case VersionInfo.PlatID.Jp:
			case VersionInfo.PlatID.Gf:
			case VersionInfo.PlatID.Tj:
			case VersionInfo.PlatID.Fj:
			case VersionInfo.PlatID.Ky_:
			case VersionInfo.PlatID.SouGouIn:
			case VersionInfo.PlatID.Sgjoy:
				return new string[]
				{
					"60水晶 另赠270水晶（限购买一次）",
					"1280水晶 另赠1280水晶（限购买一次）",
					"3280水晶 另赠3280水晶（限购买一次）",
					"6480水晶 另赠6480水晶（限购买一次）",
					"60水晶",
					"300水晶 另赠30水晶",
					"1280水晶 另赠150水晶",
					"3280水晶 另赠580水晶",
					"6480水晶 另赠1608水晶",
					"300水晶（月卡礼包）",
					"一元武器礼包",
					"一元材料礼包",
					"一元宠物礼包"
				};
			// Same entries as the shared branch above, written without the space before the bonus
			// part.
			case VersionInfo.PlatID.Tb:
				return new string[]
				{
					"60水晶另赠270水晶（限购买一次）",
					"1280水晶另赠1280水晶（限购买一次）",
					"3280水晶另赠3280水晶（限购买一次）",
					"6480水晶另赠6480水晶（限购买一次）",
					"60水晶",
					"300水晶另赠30水晶",
					"1280水晶另赠150水晶",
					"3280水晶另赠580水晶",
					"6480水晶另赠1608水晶",
					"300水晶（月卡礼包）",
					"一元武器礼包",
					"一元材料礼包",
					"一元宠物礼包"
				};
			case VersionInfo.PlatID.Tapjoy:
				return new string[]
				{
					"666水晶（限購買一次）",
					"12水晶",
					"24水晶",
					"60水晶",
					"118水晶",
					"238水晶",
					"358水晶",
					"478水晶",
					"598水晶",
					"30水晶（月卡礼包）"
				};
			case VersionInfo.PlatID.Lgt:
				return new string[]
				{
					"330큐브(1회한정구매)",
					"900큐브(보너스900)(1회한정구매)",
					"1500큐브(보너스1500)(1회한정구매)",
					"3000큐브(보너스3000)(1회한정구매)",
					"30큐브",
					"165큐브",
					"990큐브",
					"1725큐브",
					"3600큐브",
					"월정액(150큐브)",
					"武器强化礼包",
					"武器强化礼包",
					"武器强化礼包"
				};
			case VersionInfo.PlatID.Uc_:
				return new string[0];
			case VersionInfo.PlatID.Indo1:
			case VersionInfo.PlatID.Indo2:
				return new string[]
				{
					"水晶x590 (限購一次)",
					"水晶x110",
					"水晶x208",
					"水晶x595",
					"水晶x1212",
					"水晶x2385",
					"水晶x3779",
					"水晶x4780",
					"水晶x6151"
				};
			case VersionInfo.PlatID.Unity_Eng:
			case VersionInfo.PlatID.Unity_SEng:
			case VersionInfo.PlatID.SDK_Us:
			case VersionInfo.PlatID.SEClinet_Us:
				return new string[]
				{
					"330 Crystals(once)",
					"60 Crystals",
					"330 Crystals",
					"1430 Crystals",
					"3860 Crystals",
					"8088 Crystals",
					"300 crystals(Mpass)"
				};
			case VersionInfo.PlatID.Unity_Jpn:
			case VersionInfo.PlatID.SDK_Jp:
				return new string[]
				{
					"70水晶 +おまけの330水晶（初回のみ）",
					"70水晶",
					"350水晶 +おまけの70水晶",
					"720水晶 +おまけの160水晶",
					"1200水晶 +おまけの320水晶",
					"1800水晶 +おまけの600水晶",
					"3000水晶 +おまけの1200水晶",
					"6000水晶 +おまけの2800水晶",
					"280水晶（月パス）"
				};
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Price text shown next to each product, index-aligned with the ids; GetProductPriceByID
		/// turns these strings into whole numbers.
		/// </summary>
		private static string[] GetProductPrices()
		{
			switch (GlobalVars.Plat)
			{
			// This platform has its own dollar-sign list, although it shares ids, names and
			// crystal amounts with the group below.
			case VersionInfo.PlatID.In:
				return new string[]
				{
					"$6",
					"$128",
					"$328",
					"$648",
					"$6",
					"$30",
					"$128",
					"$328",
					"$648",
					"$30",
					"$1",
					"$1",
					"$1"
				};
			case VersionInfo.PlatID.Hw:
			case VersionInfo.PlatID.Uc:
			case VersionInfo.PlatID.Ky:
			case VersionInfo.PlatID.Flyme:
			case VersionInfo.PlatID.Asy:
			case VersionInfo.PlatID.Sdk4399:
			case VersionInfo.PlatID._360:
			case VersionInfo.PlatID.Oppo:
			case VersionInfo.PlatID.Baidu:
			case VersionInfo.PlatID.Tb:
			case VersionInfo.PlatID.Dm:
			case VersionInfo.PlatID.Yyh:
			case VersionInfo.PlatID.Meizi:
			case VersionInfo.PlatID.Amz:
			case VersionInfo.PlatID.Gp:
			case VersionInfo.PlatID.Xm:
			case VersionInfo.PlatID.Jp:
			case VersionInfo.PlatID.Gf:
			case VersionInfo.PlatID.Tj:
			case VersionInfo.PlatID.Fj:
			case VersionInfo.PlatID.Ky_:
			case VersionInfo.PlatID.SouGouIn:
			case VersionInfo.PlatID.Sgjoy:
				return new string[]
				{
					"6元",
					"128元",
					"328元",
					"648元",
					"6元",
					"30元",
					"128元",
					"328元",
					"648元",
					"30元",
					"1元",
					"1元",
					"1元"
				};
			case VersionInfo.PlatID.Tapjoy:
				return new string[]
				{
					"$39.99",
					"$1.99",
					"$3.99",
					"$9.99",
					"$19.99",
					"$39.99",
					"$59.99",
					"$79.99",
					"$99.99",
					"$4.99"
				};
			// The last three entries carry no digits, so GetProductPriceByID returns 0 for them.
			case VersionInfo.PlatID.Lgt:
				return new string[]
				{
					"1000원",
					"30000원",
					"50000원",
					"100000원",
					"1000원",
					"5000원",
					"30000원",
					"50000원",
					"100000원",
					"10000원",
					"xxx원",
					"xxx원",
					"xxx원"
				};
			case VersionInfo.PlatID.Uc_:
				return new string[0];
			case VersionInfo.PlatID.Indo1:
			case VersionInfo.PlatID.Indo2:
				return new string[]
				{
					"$15",
					"$15",
					"$28",
					"$78",
					"$158",
					"$308",
					"$488",
					"$618",
					"$788"
				};
			case VersionInfo.PlatID.Unity_Eng:
			case VersionInfo.PlatID.Unity_SEng:
			case VersionInfo.PlatID.SDK_Us:
			case VersionInfo.PlatID.SEClinet_Us:
				return new string[]
				{
					"$0.99",
					"$0.99",
					"$4.99",
					"$19.99",
					"$49.99",
					"$99.99",
					"$4.99"
				};
			case VersionInfo.PlatID.Unity_Jpn:
			case VersionInfo.PlatID.SDK_Jp:
				return new string[]
				{
					"120円",
					"120円",
					"600円",
					"1200円",
					"2000円",
					"3000円",
					"5000円",
					"9800円",
					"480円"
				};
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Crystal amount per product, index-aligned with the ids; GetCrystalIndex searches this
		/// array by value. Zero fills the entries that have no crystal amount, and a search for 0
		/// finds the first of them.
		/// </summary>
		public static int[] GetProductCrystals()
		{
			switch (GlobalVars.Plat)
			{
			case VersionInfo.PlatID.In:
			case VersionInfo.PlatID.Hw:
			case VersionInfo.PlatID.Uc:
			case VersionInfo.PlatID.Ky:
			case VersionInfo.PlatID.Flyme:
			case VersionInfo.PlatID.Asy:
			case VersionInfo.PlatID.Sdk4399:
			case VersionInfo.PlatID._360:
			case VersionInfo.PlatID.Oppo:
			case VersionInfo.PlatID.Baidu:
			case VersionInfo.PlatID.Dm:
			case VersionInfo.PlatID.Yyh:
			case VersionInfo.PlatID.Meizi:
			case VersionInfo.PlatID.Amz:
			case VersionInfo.PlatID.Gp:
			case VersionInfo.PlatID.Xm:
			case VersionInfo.PlatID.Jp:
			case VersionInfo.PlatID.Gf:
			case VersionInfo.PlatID.Tj:
			case VersionInfo.PlatID.Fj:
			case VersionInfo.PlatID.Ky_:
			case VersionInfo.PlatID.SouGouIn:
			case VersionInfo.PlatID.Sgjoy:
				return new int[]
				{
					330,
					2560,
					6560,
					12960,
					60,
					330,
					1430,
					3860,
					8088,
					300,
					0,
					0,
					0
				};
			// Same values as the branch above, kept as a separate case.
			case VersionInfo.PlatID.Tb:
				return new int[]
				{
					330,
					2560,
					6560,
					12960,
					60,
					330,
					1430,
					3860,
					8088,
					300,
					0,
					0,
					0
				};
			case VersionInfo.PlatID.Tapjoy:
				return new int[]
				{
					666,
					12,
					24,
					60,
					118,
					238,
					358,
					478,
					598,
					30
				};
			case VersionInfo.PlatID.Lgt:
				return new int[]
				{
					330,
					1800,
					3000,
					6000,
					30,
					165,
					990,
					1725,
					3600,
					0,
					0,
					0
				};
			case VersionInfo.PlatID.Uc_:
				return new int[0];
			case VersionInfo.PlatID.Indo1:
			case VersionInfo.PlatID.Indo2:
				return new int[]
				{
					590,
					110,
					208,
					595,
					1212,
					2385,
					3779,
					4780,
					6151
				};
			case VersionInfo.PlatID.Unity_Eng:
			case VersionInfo.PlatID.Unity_SEng:
			case VersionInfo.PlatID.SDK_Us:
			case VersionInfo.PlatID.SEClinet_Us:
				return new int[]
				{
					330,
					60,
					330,
					1430,
					3860,
					8088
				};
			case VersionInfo.PlatID.Unity_Jpn:
			case VersionInfo.PlatID.SDK_Jp:
				return new int[]
				{
					400,
					70,
					420,
					880,
					1520,
					2400,
					4200,
					8800,
					280
				};
			}
			throw new MoleExceptions.InvalidStateException();
		}

		/// <summary>
		/// Looks up a display name by product id; the parameter is compared with the ids. Builds
		/// the whole store list again on each call and returns the first match, or string.Empty
		/// when nothing matches.
		/// </summary>
		public static string GetProductName(string finalCost)
		{
			List<StoreItem> list = BankGeneralLogicData.GetStoreItems();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].GetProductId() == finalCost)
				{
					return list[i].GetProductName();
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Maps a template id to its crystal amount through the parallel arrays. An id not in
		/// IOS_ITEM_ITEMID_ARR gives 0: template 2 gives index -1 and so 0.
		/// </summary>
		public static int GetGainedJewel(int templateId)
		{
			int index = BankGeneralLogicData.GetItemIndex(templateId);
			return (index >= 0) ? BankGeneralLogicData.IOS_ITEM_GAINEDJEWEL_ARR[index] : 0;
		}

		/// <summary>
		/// Same lookup as GetGainedJewel, scaled by 10: template 1 gives index 0 and 12 * 10 = 120.
		/// Unknown ids give 0.
		/// </summary>
		public static int GetCost(int templateId)
		{
			int index = BankGeneralLogicData.GetItemIndex(templateId);
			return (index >= 0) ? (BankGeneralLogicData.IOS_ITEM_COST_ARR[index] * 10) : 0;
		}

		/// <summary>
		/// Linear search returning the position of templateId, or -1. The ids in the table are all
		/// distinct, so at most one position can match.
		/// </summary>
		private static int GetItemIndex(int templateId)
		{
			for (int i = 0; i < BankGeneralLogicData.IOS_ITEM_ITEMID_ARR.Length; i++)
			{
				if (templateId == BankGeneralLogicData.IOS_ITEM_ITEMID_ARR[i])
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Bank types 6901, 6902 and 6903 share text 10622; any other value gives string.Empty.
		/// </summary>
		public static string GetBankName(int bankType)
		{
			string result = string.Empty;
			int num = bankType;
			if (num == 6901 || num == 6902 || num == 6903)
			{
				result = LocalizationGeneralLogicData.GetText(10622);
			}
			return result;
		}

		/// <summary>
		/// The value is compared with crystal amounts, not template ids, and the first equal entry
		/// wins. In the shared group 330 is at positions 0 and 5, so 330 gives 0, and 0 gives 10.
		/// Returns -1 when no product has that amount.
		/// </summary>
		public static int GetCrystalIndex(int templateId)
		{
			int[] array = BankGeneralLogicData.GetProductCrystals();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == templateId)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The whole price of the product at this position of the catalogue, read from its price
		/// text ("$6", "648元", "$0.99" gives 1); 0 when there is no such product or no number.
		/// </summary>
		public static int GetProductPriceByID(int index)
		{
			// Reads the price list again on each call. The bounds check turns a negative or
			// too-large index into 0 instead of an exception.
			string[] prices = BankGeneralLogicData.GetProductPrices();
			if (index < 0 || index >= prices.Length)
			{
				return 0;
			}
			// Takes the first run of digits with an optional decimal part: "$39.99" gives "39.99"
			// and then 40, and "100000원" gives 100000. Parsing with InvariantCulture keeps the dot
			// a decimal point under any device locale. Math.Round rounds half to even, so a price
			// of 2.5 would give 2.
			Match match = Regex.Match(prices[index], "[0-9]+(\\.[0-9]+)?");
			return match.Success ? (int)Math.Round(double.Parse(match.Value, CultureInfo.InvariantCulture)) : 0;
		}

		/// <summary>
		/// The name of the product that gives this many crystals; empty when none does.
		/// </summary>
		public static string GetKoreaStoreItemDescByID(int crystals)
		{
			// The crystal index is used as a position in the name list: in the shared group, 1430
			// crystals gives index 6 and so the seventh name. Because GetCrystalIndex returns the
			// first match, a repeated amount always resolves to the earliest product.
			int index = BankGeneralLogicData.GetCrystalIndex(crystals);
			return (index >= 0) ? BankGeneralLogicData.GetProductNames()[index] : string.Empty;
		}

		// The names the bank, the in-level buy dialog and the revive dialog use for the members above.
		public static List<StoreItem> GetKoreaStoreList() { return GetStoreItems(); }
		public static string GetKoreaWriteDownName(string productId) { return GetProductName(productId); }
		public static int GetProductTierPriceByID(int index) { return GetProductPriceByID(index); }
		/// <summary>
		/// Forwards to the private GetProductPrices, exposing the price text array for the current
		/// platform.
		/// </summary>
		public static string[] aprl() { return GetProductPrices(); }
		public static int[] GetPriceConfig() { return GetProductCrystals(); }
		/// <summary>
		/// Same search as GetCrystalIndex: takes a crystal amount and returns its first position,
		/// or -1.
		/// </summary>
		public static int GetPriorCallCutIndex(int crystals) { return GetCrystalIndex(crystals); }
	}
}
