namespace QuavaVan
{
    /// <summary>
    /// The pet experience table (Data/PetExpData), tab separated with a header row, one level a
    /// row in the order of PetExpDataItem's constructor. Row i sits at index i; index 0 is unused.
    /// </summary>
    public class PetExpGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetExpData";
        private static SafeList<PetExpDataItem> levels;

        public static void Load()
        {
            System.Collections.Generic.List<string[]> rows = PetGeneralLogicData.ReadRows(ASSET_NAME);
            levels = new SafeList<PetExpDataItem>(rows.Count + 1);
            for (int i = 0; i < rows.Count; i++)
            {
                string[] f = rows[i];
                levels[i + 1] = new PetExpDataItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[6]), int.Parse(f[7]), int.Parse(f[8]), int.Parse(f[9]), int.Parse(f[10]));
            }
        }

        /// <summary>The row of the id, or null when the table has none.</summary>
        public static PetExpDataItem GetPetExp(int petExpId)
        {
            for (int i = 1; i < levels.Count; i++)
            {
                if (levels[i].GetIID() == petExpId)
                {
                    return levels[i];
                }
            }
            return null;
        }
    }
}
