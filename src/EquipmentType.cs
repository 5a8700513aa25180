/*
 * Names the equipment kinds by the type numbers EquipmentGeneralLogicData defines, so casting
 * either way keeps the value.
 */
namespace QuavaVan
{
    public enum EquipmentType
    {
        Weapon = EquipmentGeneralLogicData.TYPE_WEAPON,
        Costume = EquipmentGeneralLogicData.TYPE_CHARACTER,
        Possive = EquipmentGeneralLogicData.TYPE_POSSIVE,
        Airship = EquipmentGeneralLogicData.TYPE_AIRSHIP,
        Pet = EquipmentGeneralLogicData.TYPE_PET,
        PetChip = EquipmentGeneralLogicData.TYPE_PET_CHIP
    }
}
