namespace QuavaVan
{
    /// <summary>The equipment kinds that market and exchange frames check for.</summary>
    public enum EquipmentTypeTag
    {
        EquipmentChip = EquipmentGeneralLogicData.TYPE_PET_CHIP,
        // The item type of ids 5000-5999 (EquipmentMetaBase.GetTypeById).
        Emblem = 6
    }
}
