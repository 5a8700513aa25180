namespace QuavaVan
{
    /// <summary>
    /// The pet evolution table (Data/PetEvolveData), tab separated with a header row: id, sub
    /// item id, the pet before and after, and the condition. Row i sits at index i; index 0 is
    /// unused.
    /// </summary>
    public class PetEvolveGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetEvolveData";
        private static SafeList<PetEvolveDataItem> evolves;

        public static void Load()
        {
            System.Collections.Generic.List<string[]> rows = PetGeneralLogicData.ReadRows(ASSET_NAME);
            evolves = new SafeList<PetEvolveDataItem>(rows.Count + 1);
            for (int i = 0; i < rows.Count; i++)
            {
                string[] f = rows[i];
                evolves[i + 1] = new PetEvolveDataItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]));
            }
        }

        public static SafeList<PetEvolveDataItem> GetAllPetEvolveData()
        {
            return evolves;
        }

        /// <summary>The evolution of the id, or null when the table has none.</summary>
        public static PetEvolveDataItem GetPetEvolve(int petEvolveId)
        {
            for (int i = 1; i < evolves.Count; i++)
            {
                if (evolves[i].GetIID() == petEvolveId)
                {
                    return evolves[i];
                }
            }
            return null;
        }
    }
}
