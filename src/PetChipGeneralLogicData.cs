namespace QuavaVan
{
    /// <summary>
    /// The pet chip table (Data/PetChipData), tab separated with a header row, one chip a row in
    /// the order of PetChipDataItem's constructor. Row i sits at index i; index 0 is unused.
    /// </summary>
    public class PetChipGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetChipData";
        private static SafeList<PetChipDataItem> chips;

        public static SafeList<PetChipDataItem> Load()
        {
            System.Collections.Generic.List<string[]> rows = PetGeneralLogicData.ReadRows(ASSET_NAME);
            chips = new SafeList<PetChipDataItem>(rows.Count + 1);
            for (int i = 0; i < rows.Count; i++)
            {
                string[] f = rows[i];
                chips[i + 1] = new PetChipDataItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[6]), int.Parse(f[7]), int.Parse(f[8]));
            }
            return chips;
        }

        public static SafeList<PetChipDataItem> LoadPetChipDataItem()
        {
            return Load();
        }

        /// <summary>The chip of the id (its meta id), or null when the table has none.</summary>
        public static PetChipDataItem GetPetChip(int petChipId)
        {
            for (int i = 1; i < chips.Count; i++)
            {
                if (chips[i].GetIID() == petChipId)
                {
                    return chips[i];
                }
            }
            return null;
        }
    }
}
