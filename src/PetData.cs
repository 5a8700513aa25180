namespace QuavaVan
{
    /// <summary>
    /// The pets' data as a whole, set up by PetGeneralLogic.Load once every pet table is read.
    /// </summary>
    public static class PetData
    {
        // Every pet table keeps its own rows (PetGeneralLogicData and the others), so there is
        // nothing more to set up here; nothing else reads PetData.
        public static void Init()
        {
        }
    }
}
