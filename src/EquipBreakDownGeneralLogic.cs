/*
 * Decides whether equipment can be broken down, using a static table of break-down data keyed by
 * equip ID. LoadEquipBreakDownData must run before the checks; until it does, every check returns
 * false.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace QuavaVan
{
	public class EquipBreakDownGeneralLogic
	{
		private static Dictionary<int, EquipBreakDownDataItem> s_sortedDataItems = new Dictionary<int, EquipBreakDownDataItem>();

		public EquipBreakDownGeneralLogic()
		{
		}

		public static void LoadEquipBreakDownData()
		{
			EquipBreakDownGeneralLogicData.InitData();
			SafeList<EquipBreakDownDataItem> allDataItems = EquipBreakDownGeneralLogicData.GetAllDataItems();
			for (int i = 0; i < allDataItems.Count; i++)
			{
				bool flag = allDataItems[i] != null;
				if (flag)
				{
					EquipBreakDownDataItem equipBreakDownDataItem = allDataItems[i];
					// Null items are skipped; when two items share an equip ID, the first one
					// loaded is kept.
					bool flag2 = !EquipBreakDownGeneralLogic.s_sortedDataItems.ContainsKey(equipBreakDownDataItem.GetEquipId());
					if (flag2)
					{
						EquipBreakDownGeneralLogic.s_sortedDataItems.Add(equipBreakDownDataItem.GetEquipId(), equipBreakDownDataItem);
					}
				}
			}
		}

		public static bool CanEquipBeBrokenDown(EquipmentMetaBase equip)
		{
			// An item qualifies only if its ID has break-down data, neither adrift check holds for
			// its user ID, and it is not controlled by a pet character.
			return EquipBreakDownGeneralLogic.s_sortedDataItems.ContainsKey(equip.GetItemID()) && !PlayerGeneralLogicV2.IsAvatarAdrift(equip.GetWeaponUserId()) && !PetExplorerGeneralLogic.IsAvatarAdrift(equip.GetWeaponUserId()) && !equip.IsEquipControlledByPetCharId();
		}

		public static bool IsAnyEquipBreakable()
		{
			// Returns true at the first breakable item; an empty list gives false.
			List<EquipmentMetaBase> list = EquipmentGeneralLogic.GetAllEquipNotControlled();
			for (int i = 0; i < list.Count; i++)
			{
				EquipmentMetaBase equip = list[i];
				bool flag = EquipBreakDownGeneralLogic.CanEquipBeBrokenDown(equip);
				if (flag)
				{
					return true;
				}
			}
			return false;
		}
	}
}
