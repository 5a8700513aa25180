/*
 * Loads the equipment breakdown table into a static list of EquipBreakDownDataItem rows and finds
 * a row by equipment id. Init must run before either lookup, and GetAllItems returns the stored
 * list object itself.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class EquipBreakDownGeneralLogicData
	{
		private static SafeList<EquipBreakDownDataItem> EQUIPBREAKDOWN_DATA;

		public static void Init()
		{
			TextAsset textAsset = AssetBundleData.Load("Data/EquipDecomposeData") as TextAsset;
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
			// Sized num + 1, with row i stored at index i, so index 0 is never written.
			EquipBreakDownGeneralLogicData.EQUIPBREAKDOWN_DATA = new SafeList<EquipBreakDownDataItem>(num + 1);
			for (i = 1; i <= num; i++)
			{
				string[] array2 = array[i].Split(new char[]
				{
					"\t"[0]
				});
				EquipBreakDownDataItem item = new EquipBreakDownDataItem(int.Parse(array2[0]), int.Parse(array2[1]), int.Parse(array2[2]), int.Parse(array2[3]));
				EquipBreakDownGeneralLogicData.EQUIPBREAKDOWN_DATA[i] = item;
			}
		}

		/// <summary>
		/// Scans from index 0, passing over null slots, and returns the first row with that
		/// equipment id, or null when none matches.
		/// </summary>
		public static EquipBreakDownDataItem GetItemByEquipId(int equipID)
		{
			for (int i = 0; i < EquipBreakDownGeneralLogicData.EQUIPBREAKDOWN_DATA.Count; i++)
			{
				EquipBreakDownDataItem equipBreakDownDataItem = EquipBreakDownGeneralLogicData.EQUIPBREAKDOWN_DATA[i];
				if (equipBreakDownDataItem != null)
				{
					if (equipBreakDownDataItem.GetEquipId() == equipID)
					{
						return equipBreakDownDataItem;
					}
				}
			}
			return null;
		}

		public static SafeList<EquipBreakDownDataItem> GetAllItems()
		{
			return EquipBreakDownGeneralLogicData.EQUIPBREAKDOWN_DATA;
		}

        // The names callers use for the members above.
        public static void InitData() { Init(); }
        public static SafeList<EquipBreakDownDataItem> GetAllDataItems() { return GetAllItems(); }
	}
}
