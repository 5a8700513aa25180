using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The weapon and costume ids a weapon test runs with: the player's equipped weapons and
    /// costume, as the level builds the player and preloads its effects from them.
    /// </summary>
    public class TestDataManager
    {
        public List<int> GetWeaponItemIdList()
        {
            return new List<int>(EquipmentGeneralLogic._TransfromToExcelSuitIds(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList()));
        }

        public List<int> GetAvatarClothesIdList()
        {
            return new List<int> { EquipmentGeneralLogic._TransfromToExcelSuitId(PlayerGeneralLogicV2.aabp()) };
        }
    }
}
