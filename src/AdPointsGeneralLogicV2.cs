/*
 * Sends ad-point grants to the server as receipts that survive restarts. Each grant becomes an
 * AdPointReceipt added to a string array stored under "AdPointReceiptCache", and then every
 * pending receipt is sent. A receipt stays stored until ConfirmReceipt removes it by id, and
 * ResendReceipts sends whatever is still pending. Each operation reloads the list from storage
 * before using it, so the stored array is what counts. The adPoints balance is kept apart and
 * changes only through SetAdPoints.
 */
using System;
using System.Collections.Generic;

namespace QuavaVan
{
	public class AdPointsGeneralLogicV2
	{
		public const int AD_POINT_TYPE_1 = 1;
		public const int AD_POINT_TYPE_2 = 2;
		public const int AD_POINT_TYPE_3 = 3;
		public const int AD_POINT_TYPE_4 = 4;
		private static int adPoints;
		/// <summary>
		/// Null whenever nothing is stored; LoadReceiptCache replaces it on every call.
		/// </summary>
		private static List<AdPointReceipt> receiptCache;

		/// <summary>
		/// Returns true whatever the send does; because the receipt is stored before sending, a
		/// failed send leaves it for ResendReceipts.
		/// </summary>
		public static bool AddAdPoints(int type, int b)
		{
			AdPointReceipt adPointReceipt = AdPointReceipt.Create(type, b);
			AdPointsGeneralLogicV2.CacheReceipt(adPointReceipt);
			AdPointsGeneralLogicV2.SendReceipts();
			return true;
		}
		public static void ConfirmReceipt(string a)
		{
			AdPointsGeneralLogicV2.RemoveReceipt(a);
		}
		public static void ResendReceipts()
		{
			AdPointsGeneralLogicV2.SendReceipts();
		}
		public static int GetAdPoints()
		{
			return AdPointsGeneralLogicV2.adPoints;
		}
		public static void SetAdPoints(int pValue)
		{
			AdPointsGeneralLogicV2.adPoints = pValue;
		}
		private static void CacheReceipt(AdPointReceipt pAdPointReceipt)
		{
			// Loads first so that receipts stored earlier are kept when the array is written back.
			AdPointsGeneralLogicV2.LoadReceiptCache();
			if (AdPointsGeneralLogicV2.receiptCache == null)
			{
				AdPointsGeneralLogicV2.receiptCache = new List<AdPointReceipt>();
			}
			AdPointsGeneralLogicV2.receiptCache.Add(pAdPointReceipt);
			AdPointsGeneralLogicV2.SaveReceiptCache();
			// Followed by the same arem call that the Save methods of the other classes make.
			LanraRaGameDataV2.acqd().arem();
		}
        private static void RemoveReceipt(string b)
        {
            AdPointsGeneralLogicV2.LoadReceiptCache();
            if (AdPointsGeneralLogicV2.receiptCache != null)
            {
                for (int i = 0; i < AdPointsGeneralLogicV2.receiptCache.Count; i++)
                {
                    // Removes every entry with the id; i-- re-checks the element that moved into
                    // slot i. Example: for [x, y, y], removing y deletes at index 1 twice and
                    // leaves [x].
                    if (AdPointsGeneralLogicV2.receiptCache[i].receiptId == b)
                    {
                        AdPointsGeneralLogicV2.receiptCache.RemoveAt(i);
                        i--;
                    }
                }
            }
            AdPointsGeneralLogicV2.SaveReceiptCache();
            LanraRaGameDataV2.acqd().arem();
        }

        private static void SendReceipts()
        {
            AdPointsGeneralLogicV2.LoadReceiptCache();
            if (AdPointsGeneralLogicV2.receiptCache != null)
            {
                AddAdPointsWritePacket addAdPointsWritePacket = null;
                for (int i = 0; i < AdPointsGeneralLogicV2.receiptCache.Count; i++)
                {
                    if (addAdPointsWritePacket == null)
                    {
                        addAdPointsWritePacket = new AddAdPointsWritePacket();
                    }
                    // Type is narrowed to byte and points to short, so only values within those
                    // ranges arrive unchanged.
                    addAdPointsWritePacket.adfc((byte)AdPointsGeneralLogicV2.receiptCache[i].type, AdPointsGeneralLogicV2.receiptCache[i].receiptId, (short)AdPointsGeneralLogicV2.receiptCache[i].points);
                    // When adfc() with no arguments returns true, the packet is sent and the next
                    // receipt starts a new packet.
                    if (addAdPointsWritePacket.adfc())
                    {
                        bool flag = MonoNetworkManagerV2.GetInstance().SendPack(addAdPointsWritePacket);
                        addAdPointsWritePacket = null;
                    }
                }
                // Sends the last packet, which is only partly filled.
                if (addAdPointsWritePacket != null)
                {
                    MonoNetworkManagerV2.GetInstance().SendPack(addAdPointsWritePacket);
                    addAdPointsWritePacket = null;
                }
            }
        }
        private static void SaveReceiptCache()
		{
			// An empty or null list removes the key, so the next LoadReceiptCache yields null
			// rather than an empty list.
			if (AdPointsGeneralLogicV2.receiptCache != null && AdPointsGeneralLogicV2.receiptCache.Count > 0)
			{
				string[] array = new string[AdPointsGeneralLogicV2.receiptCache.Count];
				for (int i = 0; i < AdPointsGeneralLogicV2.receiptCache.Count; i++)
				{
					array[i] = AdPointsGeneralLogicV2.receiptCache[i].ToString();
				}
				bool flag = PlayerPrefsX.SetStringArray("AdPointReceiptCache", array);
			}
			else
			{
				LanraRaGameDataV2.acqd().areo("AdPointReceiptCache");
			}
		}
        private static void LoadReceiptCache()
        {
            if (LanraRaGameDataV2.acqd().acqd("AdPointReceiptCache"))
            {
                string[] stringArray = PlayerPrefsX.GetStringArray("AdPointReceiptCache");
                // A stored but empty array also leaves the cache null.
                if (stringArray.Length > 0)
                {
                    AdPointsGeneralLogicV2.receiptCache = new List<AdPointReceipt>(stringArray.Length);
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        AdPointsGeneralLogicV2.receiptCache.Add(AdPointReceipt.Parse(stringArray[i]));
                    }
                    return;
                }
                AdPointsGeneralLogicV2.receiptCache = null;
            }
            else
            {
                AdPointsGeneralLogicV2.receiptCache = null;
            }
        }
        public static void AddRandomAdPoints()
        {
            // Random.Range with int arguments excludes the maximum, so this grants 10 to 99 points
            // of type 3.
            AdPointsGeneralLogicV2.AddAdPoints(3, UnityEngine.Random.Range(10, 100));
        }
    }
}
