/*
 * Keeps the in-app store state in static fields: a raw product list from the server, a regional
 * item list, and the merged list that the store screens read. A purchase runs through
 * SendPacketForBuyItem. It sends a product-list request, waits until MergeProductIIDList stores
 * the reply, loads the regional list if it is missing, and merges the two lists by product ID.
 * Purchase results from the server arrive in ProcStoreBuyMessage, which decodes a packed item ID
 * to choose a dialog, sounds and analytics events, and clears the saved receipt. The receipt, the
 * pay method and the last promotion time persist through LanraRaGameDataV2, and Init resets the
 * caches and gives missing keys default values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class BankGeneralLogicV2
	{
        /// <summary>
        /// Stored as its int value under the "PayMethod" key; Init writes 0, which is YongHengBao.
        /// </summary>
        public enum PayMethod
        {
            YongHengBao,
            YingYongBao
        }

        protected static readonly string[] LAST_SHOW_SALE_PROMOTION_TIME_LIST = new string[1]
        {
            "Last_Show_Sale_Promotion_Time"
        };

        private const int VALUE_STORE_ITEM_LIST_NORMAL = 610;

        private const int VALUE_STORE_ITEM_LIST_SALE = 610;

        private const int VALUE_STORE_ITEM_LIST_NORMAL_SUCCESS = 611;

        private const int VALUE_STORE_ITEM_LIST_SALE_SUCCESS = 611;

        private const int VALUE_BUY_STORE_ITEM_SUCCESS = 10003;

        private const int VALUE_NETWORK_ERROR = 10005;

        //读取原始产品ID
        private static List<StoreItem> sm_rawStoreItemList;

        /// <summary>
        /// Product IDs from the same server reply as the raw list; IsContainSalePromotionStoreItem
        /// searches this list for sm_transactionToken.
        /// </summary>
        private static List<string> sm_storeProductIDList;

        /// <summary>
        /// Regional list that supplies names and descriptions during the merge. Null means not
        /// loaded, and MergeItemsItemList also sets it to null when it is empty, so the next
        /// purchase loads it again.
        /// </summary>
        private static List<StoreItem> sm_KoreaStoreItemList;

        /// <summary>
        /// Compared against sm_storeProductIDList by IsContainSalePromotionStoreItem, and cleared
        /// whenever the regional list is reloaded.
        /// </summary>
        private static string sm_transactionToken;

        /// <summary>
        /// Store screens read this list through GetStoreItemMergeListReference. Each successful
        /// merge builds a new list, so a reference taken earlier keeps the old items.
        /// </summary>
        private static List<StoreItem> sm_storeItemMergeList;

        /// <summary>
        /// Holds whether the sale promotion should show today; SetLastSalePromotionShowDay sets it
        /// and IsPromotionShowFlagOn reads it.
        /// </summary>
        private static bool sm_isCompleteLoadDataCache;

		/// <summary>
		/// CheckDetailReceiptVaild rejects any receipt equal to one of these strings, using a
		/// whole-string comparison in GetValidReceiptWord.
		/// </summary>
		private static readonly string[] ms_recepitFilePassCode = new string[1]
		{
			"ewoJInNpZ25hdHVyZSIgPSAiQXBkeEpkdE53UFUyckE1L2NuM2tJTzFPVGsyNWZlREthMGFhZ3l5UnZlV2xjRmxnbHY2UkY2em5raUJTM3VtOVVjN3BWb2IrUHFaUjJUOHd5VnJITnBsb2YzRFgzSXFET2xXcSs5MGE3WWwrcXJSN0E3ald3dml3NzA4UFMrNjdQeUhSbmhPL0c3YlZxZ1JwRXI2RXVGeWJpVTFGWEFpWEpjNmxzMVlBc3NReEFBQURWekNDQTFNd2dnSTdvQU1DQVFJQ0NHVVVrVTNaV0FTMU1BMEdDU3FHU0liM0RRRUJCUVVBTUg4eEN6QUpCZ05WQkFZVEFsVlRNUk13RVFZRFZRUUtEQXBCY0hCc1pTQkpibU11TVNZd0pBWURWUVFMREIxQmNIQnNaU0JEWlhKMGFXWnBZMkYwYVc5dUlFRjFkR2h2Y21sMGVURXpNREVHQTFVRUF3d3FRWEJ3YkdVZ2FWUjFibVZ6SUZOMGIzSmxJRU5sY25ScFptbGpZWFJwYjI0Z1FYVjBhRzl5YVhSNU1CNFhEVEE1TURZeE5USXlNRFUxTmxvWERURTBNRFl4TkRJeU1EVTFObG93WkRFak1DRUdBMVVFQXd3YVVIVnlZMmhoYzJWU1pXTmxhWEIwUTJWeWRHbG1hV05oZEdVeEd6QVpCZ05WQkFzTUVrRndjR3hsSUdsVWRXNWxjeUJUZEc5eVpURVRNQkVHQTFVRUNnd0tRWEJ3YkdVZ1NXNWpMakVMTUFrR0ExVUVCaE1DVlZNd2daOHdEUVlKS29aSWh2Y05BUUVCQlFBRGdZMEFNSUdKQW9HQkFNclJqRjJjdDRJclNkaVRDaGFJMGc4cHd2L2NtSHM4cC9Sd1YvcnQvOTFYS1ZoTmw0WElCaW1LalFRTmZnSHNEczZ5anUrK0RyS0pFN3VLc3BoTWRkS1lmRkU1ckdYc0FkQkVqQndSSXhleFRldngzSExFRkdBdDFtb0t4NTA5ZGh4dGlJZERnSnYyWWFWczQ5QjB1SnZOZHk2U01xTk5MSHNETHpEUzlvWkhBZ01CQUFHamNqQndNQXdHQTFVZEV3RUIvd1FDTUFBd0h3WURWUjBqQkJnd0ZvQVVOaDNvNHAyQzBnRVl0VEpyRHRkREM1RllRem93RGdZRFZSMFBBUUgvQkFRREFnZUFNQjBHQTFVZERnUVdCQlNwZzRQeUdVakZQaEpYQ0JUTXphTittVjhrOVRBUUJnb3Foa2lHOTJOa0JnVUJCQUlGQURBTkJna3Foa2lHOXcwQkFRVUZBQU9DQVFFQUVhU2JQanRtTjRDL0lCM1FFcEszMlJ4YWNDRFhkVlhBZVZSZVM1RmFaeGMrdDg4cFFQOTNCaUF4dmRXLzNlVFNNR1k1RmJlQVlMM2V0cVA1Z204d3JGb2pYMGlreVZSU3RRKy9BUTBLRWp0cUIwN2tMczlRVWU4Y3pSOFVHZmRNMUV1bVYvVWd2RGQ0TndOWXhMUU1nNFdUUWZna1FRVnk4R1had1ZIZ2JFL1VDNlk3MDUzcEdYQms1MU5QTTN3b3hoZDNnU1JMdlhqK2xvSHNTdGNURXFlOXBCRHBtRzUrc2s0dHcrR0szR01lRU41LytlMVFUOW5wL0tsMW5qK2FCdzdDMHhzeTBiRm5hQWQxY1NTNnhkb3J5L0NVdk02Z3RLc21uT09kcVRlc2JwMGJzOHNuNldxczBDOWRnY3hSSHVPTVoydG04bnBMVW03YXJnT1N6UT09IjsKCSJwdXJjaGFzZS1pbmZvIiA9ICJld29KSW05eWFXZHBibUZzTFhCMWNtTm9ZWE5sTFdSaGRHVXRjSE4wSWlBOUlDSXlNREV5TFRBM0xURXlJREExT2pVME9qTTFJRUZ0WlhKcFkyRXZURzl6WDBGdVoyVnNaWE1pT3dvSkluQjFjbU5vWVhObExXUmhkR1V0YlhNaUlEMGdJakV6TkRJd09UYzJOelU0T0RJaU93b0pJbTl5YVdkcGJtRnNMWFJ5WVc1ellXTjBhVzl1TFdsa0lpQTlJQ0l4TnpBd01EQXdNamswTkRrME1qQWlPd29KSW1KMmNuTWlJRDBnSWpFdU5DSTdDZ2tpWVhCd0xXbDBaVzB0YVdRaUlEMGdJalExTURVME1qSXpNeUk3Q2draWRISmhibk5oWTNScGIyNHRhV1FpSUQwZ0lqRTNNREF3TURBeU9UUTBPVFF5TUNJN0Nna2ljWFZoYm5ScGRIa2lJRDBnSWpFaU93b0pJbTl5YVdkcGJtRnNMWEIxY21Ob1lYTmxMV1JoZEdVdGJYTWlJRDBnSWpFek5ESXdPVGMyTnpVNE9ESWlPd29KSW1sMFpXMHRhV1FpSUQwZ0lqVXpOREU0TlRBME1pSTdDZ2tpZG1WeWMybHZiaTFsZUhSbGNtNWhiQzFwWkdWdWRHbG1hV1Z5SWlBOUlDSTVNRFV4TWpNMklqc0tDU0p3Y205a2RXTjBMV2xrSWlBOUlDSmpiMjB1ZW1Wd2RHOXNZV0l1WTNSeVltOXVkWE11YzNWd1pYSndiM2RsY2pFaU93b0pJbkIxY21Ob1lYTmxMV1JoZEdVaUlEMGdJakl3TVRJdE1EY3RNVElnTVRJNk5UUTZNelVnUlhSakwwZE5WQ0k3Q2draWIzSnBaMmx1WVd3dGNIVnlZMmhoYzJVdFpHRjBaU0lnUFNBaU1qQXhNaTB3TnkweE1pQXhNam8xTkRvek5TQkZkR012UjAxVUlqc0tDU0ppYVdRaUlEMGdJbU52YlM1NlpYQjBiMnhoWWk1amRISmxlSEJsY21sdFpXNTBjeUk3Q2draWNIVnlZMmhoYzJVdFpHRjBaUzF3YzNRaUlEMGdJakl3TVRJdE1EY3RNVElnTURVNk5UUTZNelVnUVcxbGNtbGpZUzlNYjNOZlFXNW5aV3hsY3lJN0NuMD0iOwoJInBvZCIgPSAiMTciOwoJInNpZ25pbmctc3RhdHVzIiA9ICIwIjsKfQ=="
		};

		/// <summary>
		/// Sets every cache to its unloaded state, except the merged list, which starts empty so
		/// readers can iterate it. Defaults are written only for keys that are missing, so saved
		/// values stay as they are.
		/// </summary>
		public static void Init()
		{
            sm_rawStoreItemList = null;
            sm_storeProductIDList = null;
            sm_KoreaStoreItemList = null;
            sm_transactionToken = null;
            sm_storeItemMergeList = new List<StoreItem>();
            sm_isCompleteLoadDataCache = false;
            //安装丢失Receipt
            //重置 支付方式
            if (!LanraRaGameDataV2.GetInstance().HasKey("receipt"))
            {
                LanraRaGameDataV2.GetInstance().SetString("receipt", string.Empty);
            }
            if (!LanraRaGameDataV2.GetInstance().HasKey("Last_Show_Sale_Promotion_Time"))
            {
                LanraRaGameDataV2.GetInstance().SetString("Last_Show_Sale_Promotion_Time", DateTime.MinValue.ToString());
            }
            if (!LanraRaGameDataV2.GetInstance().HasKey("PayMethod"))
            {
                LanraRaGameDataV2.GetInstance().SetInt("PayMethod", 0);
            }
		}

		public static void SetPayMethod(PayMethod method)
		{
			LanraRaGameDataV2.GetInstance().SetInt("PayMethod", (int)method);
		}

        /// <summary>
        /// Casts the stored int straight back to the enum, so an int outside the enum range gives
        /// an unnamed PayMethod value.
        /// </summary>
        public static PayMethod GetPayMethod()
        {
            return (PayMethod)LanraRaGameDataV2.GetInstance().GetInt("PayMethod");
        }

        public static void Save()
		{
			LanraRaGameDataV2.GetInstance().Save();
		}

		public static void DeleteIapReceipt()
		{
			LanraRaGameDataV2.GetInstance().DeleteKey("receipt");
		}

		public static List<StoreItem> GetStoreItemMergeListReference()
		{
			return sm_storeItemMergeList;
		}

		/// <summary>
		/// Linear search that returns the item name of the first merged item whose product ID
		/// matches, skipping null entries. It returns an empty string when the list is null or
		/// nothing matches.
		/// </summary>
		public static string GetStoreItemAllDescByID(string productID)
		{
			string result = string.Empty;
            if (sm_storeItemMergeList != null)
			{
                for (int i = 0; i < sm_storeItemMergeList.Count; i++)
				{
                    if (sm_storeItemMergeList[i] != null && sm_storeItemMergeList[i].GetProductID() == productID)
					{
                        result = sm_storeItemMergeList[i].GetItemName();
						break;
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Compares only the day-of-month of the saved time with today's day-of-month. If they are
        /// equal the flag is forced off; otherwise it takes isShow.
        /// </summary>
        public static void SetLastSalePromotionShowDay(bool isShow)
        {
            // A time that a change of device locale since it was saved makes unreadable reads as
            // DateTime.MinValue, the value first saved.
            System.DateTime lastShowTime;
            DateTime.TryParse(LanraRaGameDataV2.GetInstance().GetString("Last_Show_Sale_Promotion_Time"), out lastShowTime);
            sm_isCompleteLoadDataCache = (lastShowTime.Day == DateTime.Now.Day) ? false : isShow;
        }

        public static bool IsPromotionShowFlagOn()
        {
            return sm_isCompleteLoadDataCache;
        }

        /// <summary>
        /// Records the current time as the last promotion time and saves at once, so later calls to
        /// SetLastSalePromotionShowDay today turn the flag off.
        /// </summary>
        public static void SetLastSalePromotionDay()
        {
            LanraRaGameDataV2.GetInstance().SetString("Last_Show_Sale_Promotion_Time", DateTime.Now.ToString());
            Save();
        }

        /// <summary>
        /// Clears the raw lists, sends the request, then polls every 0.01 s until
        /// MergeProductIIDList stores the reply. The wait ends only when the raw list becomes
        /// non-null, and the callback runs after that.
        /// </summary>
        public static IEnumerator SendPacketForReadRawProductIDList(System.Action doCallBack)
        {
            //重置原始产品识别信息
            sm_rawStoreItemList = null;
            sm_storeProductIDList = null;
            //发送获取商品信息
            GetStoreProductIDListWritePacket packet = new GetStoreProductIDListWritePacket();
            bool isSend = MonoNetworkManagerV2.GetInstance().SendPack(packet);
            //未获取到商品信息就等待
            while (sm_rawStoreItemList == null)
            {
              yield return new WaitForSeconds(0.01f);
            }
            //若有回调，则执行
            if (doCallBack != null)
            {
                doCallBack();
            }
        }

        /// <summary>
        /// Loads the regional list synchronously from BankGeneralLogicData. The polling loop runs
        /// only if that call returns null, and it then waits until the field becomes non-null.
        /// </summary>
        public static IEnumerator SendPacketForReadMergeItemList(System.Action doCallBack)
        {
            //重置Korea渠道产品识别信息
            sm_KoreaStoreItemList = null;
            sm_transactionToken = null;
            sm_KoreaStoreItemList = BankGeneralLogicData.GetKoreaStoreList();
            while (sm_KoreaStoreItemList == null)
            {
                yield return new WaitForSeconds(0.01f);
            }
            if (doCallBack != null)
            {
                doCallBack();
            }
        }

		/// <summary>
		/// Receives the product-list reply; storing src here is what ends the wait in
		/// SendPacketForReadRawProductIDList. Both lists are kept as the references passed in.
		/// </summary>
		public static void MergeProductIIDList(List<StoreItem> src, List<string> dest)
		{
			sm_rawStoreItemList = src;
			sm_storeProductIDList = dest;
		}

        /// <summary>
        /// Builds a new merged list holding one copy of each raw item, in raw order. For the first
        /// regional item with the same product ID, the copy's name is replaced and the regional
        /// description is taken; raw items with no match keep their copied values. When the
        /// regional list is null or empty, it reports false and leaves the merged list untouched.
        /// It expects sm_rawStoreItemList to be filled already, which SendPacketForBuyItem
        /// arranges.
        /// </summary>
        public static void MergeItemsItemList(System.Action<bool> doCallBack)
        {
            bool result = true;
            if (sm_KoreaStoreItemList == null || sm_KoreaStoreItemList.Count == 0)
            {
                // Setting the field to null makes SendPacketForBuyItem load the regional list
                // again on the next purchase.
                sm_KoreaStoreItemList = null;
                result = false;
            }
            else
            {
                sm_storeItemMergeList = new List<StoreItem>();

                for (int i = 0; i < sm_rawStoreItemList.Count; i++)
                {
                    StoreItem storeItem = new StoreItem(sm_rawStoreItemList[i]);
                    for (int j = 0; j < sm_KoreaStoreItemList.Count; j++)
                    {
                        if (storeItem.GetProductID() == sm_KoreaStoreItemList[j].GetProductID())
                        {
                            // Name items use GetKoreaWriteDownName when
                            // SPGeneralLogic.IsWriteDown() is true, and the regional name
                            // otherwise. Price items keep the raw name when IsKorea() is true and
                            // use GetKoreaWriteDownName otherwise. All other items take the
                            // regional name.
                            if (storeItem.IsName())
                            {
                                if (SPGeneralLogic.IsWriteDown())
                                {
                                    storeItem.SetItemName(BankGeneralLogicData.GetKoreaWriteDownName(storeItem.GetProductID()));
                                }
                                else
                                {
                                    storeItem.SetItemName(sm_KoreaStoreItemList[j].GetItemName());
                                }
                            }
                            else if (storeItem.IsPrice())
                            {
                                if (SPGeneralLogic.IsKorea())
                                {
                                    storeItem.SetItemName(sm_rawStoreItemList[i].GetItemName());
                                }
                                else
                                {
                                    storeItem.SetItemName(BankGeneralLogicData.GetKoreaWriteDownName(storeItem.GetProductID()));
                                }
                            }
                            else
                            {
                                storeItem.SetItemName(sm_KoreaStoreItemList[j].GetItemName());
                            }
                            storeItem.SetItemDesc(sm_KoreaStoreItemList[j].GetItemDesc());
                            // Stops at the first match, so any later regional entries with the
                            // same ID are ignored.
                            break;
                        }
                    }
                    sm_storeItemMergeList.Add(storeItem);
                }
            }
            if (doCallBack != null)
            {
                doCallBack(result);
            }
        }

        /// <summary>
        /// Does no network work: it shows the loading wheel, reports true at once and hides the
        /// wheel again.
        /// </summary>
        public static IEnumerator SendPacketForMergeItemList(System.Action<bool> doCallBack)
        {
            LoadingWheel.Show("LoadingWheel");
            bool result = true;
            if (doCallBack != null)
            {
                doCallBack(result);
            }
            LoadingWheel.Hide("LoadingWheel");
            yield break;
        }

        /// <summary>
        /// When GlobalVars.GM_TYPE is 31, it calls back with id immediately and skips all loading.
        /// </summary>
        public static IEnumerator SendPacketForBuyItem(int id, System.Action<int> doCallBack)
		{
			if (GlobalVars.GM_TYPE == 31)
			{
				if (doCallBack != null)
				{
					doCallBack(id);
				}
				yield break;
			}
			LoadingWheel.Show("LoadingWheel");
			// The raw product list is fetched on every purchase, but the regional list is loaded
			// only when it is not cached.
			yield return MonoNetworkManagerV2.GetInstance().StartCoroutine(SendPacketForReadRawProductIDList(null));
            if (sm_KoreaStoreItemList == null)
            {
                yield return MonoNetworkManagerV2.GetInstance().StartCoroutine(SendPacketForReadMergeItemList(null));
            }
            // Runs synchronously. Its callback and the next line both hide the wheel, and
            // doCallBack receives id whatever the merge result.
            MergeItemsItemList(delegate
            {
                LoadingWheel.Hide("LoadingWheel");
            });
            LoadingWheel.Hide("LoadingWheel");
            if (doCallBack != null)
            {
                doCallBack(id);
            }
        }

        public static string GetIapReceipt()
        {
            string text = LanraRaGameDataV2.GetInstance().GetString("receipt");
            // The empty string that Init and ResetIapReceipt store is reported as null, so callers
            // test only for null.
            return (!string.IsNullOrEmpty(text)) ? text : null;
        }

        public static void SetIapReceipt(string receipt)
        {
            LanraRaGameDataV2.GetInstance().SetString("receipt", receipt);
            Save();
        }

        private static void ResetIapReceipt()
        {
            LanraRaGameDataV2.GetInstance().SetString("receipt", string.Empty);
            Save();
        }

        /// <summary>
        /// Sends the stored receipt with GlobalVars.SERVER_INFO cast to short; when no receipt is
        /// stored, nothing is sent.
        /// </summary>
        public static void SendCheckReceiptPacket()
        {
            string iapReceipt = GetIapReceipt();
            SuperDebug.Log(7, "~~ IAP: Check receipt " + ((iapReceipt != null) ? "present" : "missing"));
            if (iapReceipt == null)
            {
                return;
            }
            GoogleReceiptWritePacket packet = new GoogleReceiptWritePacket((short)GlobalVars.SERVER_INFO, iapReceipt);
            bool isSend = MonoNetworkManagerV2.GetInstance().SendPack(packet);
            SuperDebug.Log(7, "~~ IAP: Check receipt packet sent.");
        }

        /// <summary>
        /// Handles a purchase result from the server. itemId packs three fields: the top bits
        /// select the case, bits 20 to 27 go to the measure events, and the low 20 bits fill the #1
        /// placeholder or the case 4 lookup.
        /// </summary>
        public static void ProcStoreBuyMessage(int itemId, string itemName, int point, int billing, int[] heroIDArray, byte[] cures)
		{
			//返回时刷新背包内容
			if (GameObject.Find("StoreItemBoxPageManager") != null)
			{
				GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().BackCallBack();
			}

			GameObject gameObject = GameObject.Find("VIPLevelUpDialog");
			// Example: itemId 0x1030002A gives num 1, num3 (0x0300000 >> 20) 3, and num2 (0x2A)
			// 42.
			int num = itemId >> 28;
			int num2 = itemId & 0xFFFFF;
			int num3 = (itemId & 0xFF00000) >> 20;
			switch (num)
			{
			case 0:
				// Dialogs open only when no VIPLevelUpDialog object exists and nothing is tagged
				// BasicLevel. Cases 0 and 3 differ only in the object name and the message.
				if (gameObject == null && !GameObject.FindWithTag("BasicLevel"))
				{
					GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					obj2.name = "IAPNetworkErrorDialog";
					obj2.GetComponent<MonoGeneralSingleButtonDialog>().Init(LocalizationGeneralLogicData.GetCurrentLocale(10188), LocalizationGeneralLogicData.GetCurrentLocale(10192));
				}
				break;
			case 3:
				if (gameObject == null && !GameObject.FindWithTag("BasicLevel"))
				{
					GameObject obj3 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					obj3.name = "IAPFailDialog";
					obj3.GetComponent<MonoGeneralSingleButtonDialog>().Init(LocalizationGeneralLogicData.GetCurrentLocale(10188), LocalizationGeneralLogicData.GetCurrentLocale(10189));
				}
				break;
			case 1:
			case 2:
			case 4:
				// Success case: opens a dialog whose button runs GotoAccountEntryDialog, plays
				// sounds 2 and 23 when the main menu tab exists, and sends both measure events.
				if (gameObject == null && !GameObject.FindWithTag("BasicLevel"))
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject2.name = "IAPSuccessDialog";
					string uid = LocalizationGeneralLogicData.GetCurrentLocale(10187);
					string url = string.Empty;
					switch (num)
					{
					case 1:
						url = LocalizationGeneralLogicData.GetCurrentLocale(10190).Replace("#1", num2.ToString());
						break;
					case 2:
						url = LocalizationGeneralLogicData.GetCurrentLocale(10191).Replace("#1", num2.ToString());
						break;
					case 4:
						url = BankGeneralLogicData.GetKoreaStoreItemDescByID(num2);
						break;
					}
					gameObject2.GetComponent<MonoGeneralSingleButtonDialog>().Init(uid, url, GotoAccountEntryDialog);
                }
				if (GameObject.FindWithTag("MainMenuTab"))
				{
					GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(2);
					GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(23);
				}
				SendPaidMeasureEvent(num3);
				SendPriceMeasureEvent(num3);
				break;
			// Destroys any open VIPLevelUpDialog, opens the promotion animation page only if none
			// exists, then reports the purchase as the success case does.
			case 6:
				if (gameObject != null)
				{
					gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Destroy();
				}
				if (GameObject.FindWithTag("PromotionAniPageManager") == null && !GameObject.FindWithTag("BasicLevel"))
				{
					UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/SalePromotion/PromotionAniPageManager")).name = "PromotionAniPageManager";
					GameObject.FindWithTag("PromotionAniPageManager").GetComponent<MonoPromotionAniPageManager>().Init(itemName, point, billing, heroIDArray, cures);
				}
				if (GameObject.FindWithTag("MainMenuTab"))
				{
					GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(2);
				}
				SendPaidMeasureEvent(num3);
				SendPriceMeasureEvent(num3);
				break;
			}
			// Every value except 0 clears the saved receipt, including values with no case above.
			// Case 0 keeps the receipt, so SendCheckReceiptPacket can still send it later.
			if (num != 0)
			{
				ResetIapReceipt();
				Save();
			}

            StoreItemFrame.CleanAllStoreItemFrame();
        }

		/// <summary>
		/// Opens the wait dialog only when nothing is tagged GeneralSingleButtonDialog or
		/// BasicLevel.
		/// </summary>
		public static void ShowNetworkDisconnectedDialog()
		{
			if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null && !GameObject.FindWithTag("BasicLevel"))
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
				gameObject.name = "IAPWaitDialog";
				gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init(LocalizationGeneralLogicData.GetCurrentLocale(10470), LocalizationGeneralLogicData.GetCurrentLocale(14376));
            }
		}

		/// <summary>
		/// Rejects null, any receipt shorter than 1024 characters, and any exact match in
		/// ms_recepitFilePassCode. It then decrypts the receipt, extracts the purchase-info token
		/// and decrypts that too. It accepts only when the bid token equals GlobalVars.BUNDLE_ID;
		/// an empty decrypt result or a missing token returns false.
		/// </summary>
		public static bool CheckDetailReceiptVaild(string receipt)
		{
			if (receipt == null || receipt != null && receipt.Length < 1024)
			{
				return false;
			}
			if (GetValidReceiptWord(receipt))
			{
				return false;
			}
			string text = EncryptedPlayerPrefsV2.DoDecrypt(receipt);
			if (text == string.Empty)
			{
				return false;
			}
			string text2 = FindToken(text, "purchase-info");
			if (text2 == string.Empty)
			{
				return false;
			}
			text = EncryptedPlayerPrefsV2.DoDecrypt(text2);
			if (text == string.Empty)
			{
				return false;
			}
			string value = FindToken(text, "bid");
			if (value != GlobalVars.BUNDLE_ID)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Finds the first occurrence of "tag" = " and returns the text up to the next ";. The
		/// offset adds 6: two quotes around the tag, the three characters of " = ", and the opening
		/// quote. For "bid" = "x"; the start is 0, so 3 + 6 = 9, the index of x. It returns an
		/// empty string when the tag is absent or the value is empty.
		/// </summary>
		private static string FindToken(string doc, string tag)
		{
			int start = doc.IndexOf("\"" + tag + "\" = \"");
			if (start == -1)
			{
				return string.Empty;
			}
			int num = start + tag.Length + 6;
			int num2 = doc.IndexOf("\";", num);
			if (num != -1 && num2 != -1 && num2 > num)
			{
				return doc.Substring(num, num2 - num);
			}
			return string.Empty;
		}

		private static bool GetValidReceiptWord(string test)
		{
			for (int i = 0; i < ms_recepitFilePassCode.Length; i++)
			{
				if (test == ms_recepitFilePassCode[i])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only when a token is set and the stored product ID list contains it; false while
		/// either one is null.
		/// </summary>
		public static bool IsContainSalePromotionStoreItem()
		{
			bool result = false;
            if ((sm_storeProductIDList != null) && (sm_transactionToken != null) && (sm_storeProductIDList.Contains(sm_transactionToken)))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Reports the purchase to TheMATPlugin and AppsFlyer with the product price times 100 and
		/// a new 32-hex-digit GUID; a price of 5 is sent as 500.
		/// </summary>
		private static void SendPaidMeasureEvent(int pay)
		{
			string value = Guid.NewGuid().ToString("N");
			int num = BankGeneralLogicData.GetProductPriceByID(pay) * 100;
			TheMATPlugin.MeasurePay(PlayerGeneralLogicV2.aqoy(), pay.ToString(), num, value);
			AppsFlyer.trackEvent("purchase", num.ToString());
		}

		/// <summary>
		/// Sends the tier price under a key built from the code, for example PriceTier3 for code 3.
		/// </summary>
		private static void SendPriceMeasureEvent(int price)
		{
			int productPriceByID = BankGeneralLogicData.GetProductTierPriceByID(price);
			SendFirebaseEvent("PriceTier" + price, productPriceByID);
		}

		public static void SendFirebaseEvent(string key, float val)
		{
		}

		/// <summary>
		/// Button callback for the success dialog; it starts account creation only when no account
		/// exists yet.
		/// </summary>
		private static void GotoAccountEntryDialog()
		{
			if (!AccountGeneralLogic.HasCreatedAccount())
			{
				AccountGeneralLogic.StartCreateAccountProcess(AccountGeneralLogic.DoAccountStart, null);
			}
		}

        // The names callers use for the members above.
        public static IEnumerator GoToBuyMileage(int id, Action<int> doCallBack) { return SendPacketForBuyItem(id, doCallBack); }
        public static IEnumerator ydu(int id, Action<int> doCallBack) { return SendPacketForBuyItem(id, doCallBack); }
        public static List<StoreItem> apwf() { return GetStoreItemMergeListReference(); }
	}
}
