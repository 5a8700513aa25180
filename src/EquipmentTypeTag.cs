namespace QuavaVan
{
    /// <summary>The equipment kinds that market and exchange frames check for.</summary>
    public enum EquipmentTypeTag
    {
        EquipmentChip = EquipmentGeneralLogicData.TYPE_PET_CHIP,
        Emblem = EquipmentGeneralLogicData.TYPE_OTHER
    }
}
