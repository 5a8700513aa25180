namespace QuavaVan
{
    /// <summary>The kinds of equipment, with the values of EquipmentGeneralLogicData's TYPE_ constants.</summary>
    public static class EquipTypeV2
    {
        public const int ET_WEAPON = EquipmentGeneralLogicData.TYPE_WEAPON;
        public const int ET_COSTUME = EquipmentGeneralLogicData.TYPE_CHARACTER;
        public const int ET_SKILL = EquipmentGeneralLogicData.TYPE_POSSIVE;
        public const int ET_GOODS = EquipmentGeneralLogicData.TYPE_AIRSHIP;
        public const int ET_PET = EquipmentGeneralLogicData.TYPE_PET;
        // No item's id range gives 7 (EquipmentMetaBase.GetTypeById); 8 is the pets'.
        public const int ET_EQUIPSKILL = 7;
        public const int ET_UNIVERSALSKILL = 9;
    }
}
