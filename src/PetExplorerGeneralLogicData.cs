using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The explorer tables, tab separated with a header row: the missions (Data/PetExplorerData,
    /// one mission a row in the order of PetExplorerItem's constructor, the support pets one
    /// column of comma-separated ids), the pet traits (Data/PetCharacterData, one trait a row in
    /// the order of PetCharacterItem's constructor) and the adventures (Data/PetAdventureData, an
    /// explorer type and its name text id a row).
    /// </summary>
    public class PetExplorerGeneralLogicData
    {
        public const string EXPLORER_ASSET_NAME = "Data/PetExplorerData";
        public const string CHARACTER_ASSET_NAME = "Data/PetCharacterData";
        public const string ADVENTURE_ASSET_NAME = "Data/PetAdventureData";

        public static List<PetExplorerItem> explorerDataItems = new List<PetExplorerItem>();
        /// <summary>The traits in table order; a trait is named by its index here.</summary>
        public static List<PetCharacterItem> orderedPetCharacterItems = new List<PetCharacterItem>();
        private static Dictionary<int, int> adventureNameTextIds = new Dictionary<int, int>();

        public static void Load()
        {
            explorerDataItems = new List<PetExplorerItem>();
            foreach (string[] f in PetGeneralLogicData.ReadRows(EXPLORER_ASSET_NAME))
            {
                int[] v = new int[f.Length];
                for (int i = 0; i < f.Length; i++)
                {
                    v[i] = (i == 8) ? 0 : int.Parse(f[i]);
                }
                explorerDataItems.Add(new PetExplorerItem(v[0], v[1], v[2], v[3], v[4], v[5], v[6], v[7], PetGeneralLogicData.ParseIds(f[8]), v[9], v[10], v[11], v[12], v[13], v[14], v[15], v[16], v[17], v[18], v[19], v[20], v[21], v[22], v[23], v[24], v[25], v[26]));
            }
            orderedPetCharacterItems = new List<PetCharacterItem>();
            foreach (string[] f in PetGeneralLogicData.ReadRows(CHARACTER_ASSET_NAME))
            {
                orderedPetCharacterItems.Add(new PetCharacterItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3])));
            }
            adventureNameTextIds = new Dictionary<int, int>();
            foreach (string[] f in PetGeneralLogicData.ReadRows(ADVENTURE_ASSET_NAME))
            {
                adventureNameTextIds[int.Parse(f[0])] = int.Parse(f[1]);
            }
        }

        /// <summary>The name of the explorer type's adventure; empty for a type the table lacks.</summary>
        public static string GetAdventureName(int explorerType)
        {
            int textId;
            return adventureNameTextIds.TryGetValue(explorerType, out textId) ? LocalizationGeneralLogicData.GetText(textId) : string.Empty;
        }

        /// <summary>The indices of the traits that belong to the pet.</summary>
        public static int[] GetPetCharacters(int petId)
        {
            List<int> characters = new List<int>();
            for (int i = 0; i < orderedPetCharacterItems.Count; i++)
            {
                if (orderedPetCharacterItems[i].GetPetID() == petId)
                {
                    characters.Add(i);
                }
            }
            return characters.ToArray();
        }
    }
}
