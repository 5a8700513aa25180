namespace QuavaVan
{
    /// <summary>An item's kind as the egg machine page asks it: the item type of EquipmentMetaBase (5 a role, 6 an emblem).</summary>
    public enum EquipmentMode
    {
        EMOJI = 5,
        BADGE = 6
    }
}
