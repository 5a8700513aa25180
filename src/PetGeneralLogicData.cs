using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The pet table (Data/PetData), tab separated with a header row, one pet a row in the order
    /// of PetDataItem's constructor; the unlocked B-star skills are one column of comma-separated
    /// ids. The list keeps row i at index i; index 0 is left unused.
    /// </summary>
    public class PetGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetData";
        private static SafeList<PetDataItem> pets;

        public static SafeList<PetDataItem> Load()
        {
            List<string[]> rows = ReadRows(ASSET_NAME);
            pets = new SafeList<PetDataItem>(rows.Count + 1);
            for (int i = 0; i < rows.Count; i++)
            {
                string[] f = rows[i];
                pets[i + 1] = new PetDataItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[6]), int.Parse(f[7]), int.Parse(f[8]), int.Parse(f[9]), int.Parse(f[10]), int.Parse(f[11]), int.Parse(f[12]), int.Parse(f[13]), float.Parse(f[14], CultureInfo.InvariantCulture), int.Parse(f[15]), float.Parse(f[16], CultureInfo.InvariantCulture), float.Parse(f[17], CultureInfo.InvariantCulture), int.Parse(f[18]), int.Parse(f[19]), int.Parse(f[20]), int.Parse(f[21]), int.Parse(f[22]), int.Parse(f[23]), int.Parse(f[24]), int.Parse(f[25]), int.Parse(f[26]), ParseIds(f[27]), int.Parse(f[28]));
            }
            return pets;
        }

        /// <summary>The pet of the id (its meta id), or null when the table has none.</summary>
        public static PetDataItem GetPet(int petId)
        {
            for (int i = 1; i < pets.Count; i++)
            {
                if (pets[i].GetIID() == petId)
                {
                    return pets[i];
                }
            }
            return null;
        }

        internal static int[] ParseIds(string column)
        {
            string[] parts = column.Split(',');
            int[] ids = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                ids[i] = int.Parse(parts[i]);
            }
            return ids;
        }

        /// <summary>The rows after the header row, up to the first empty line, split at tabs.</summary>
        internal static List<string[]> ReadRows(string assetName)
        {
            TextAsset asset = AssetBundleData.Load(assetName) as TextAsset;
            string[] lines = asset.text.Split('\n');
            List<string[]> rows = new List<string[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length < 1)
                {
                    break;
                }
                rows.Add(line.Split('\t'));
            }
            return rows;
        }
    }
}
