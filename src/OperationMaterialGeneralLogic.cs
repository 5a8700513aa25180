/*
 * Loads Data/OperationMaterialData into parallel static arrays indexed by row, in the same way
 * MaterialGeneralLogic loads its table. Some of the arrays are exposed to EquipmentMetaBase under
 * short names. Each LoadTable call replaces the arrays, so references held from before a reload
 * still see the old rows.
 */
namespace QuavaVan
{
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class OperationMaterialGeneralLogic
    {
        public static int MATERIAL_NUM;
        public static string[] MATERIAL_STROY_TEXT_MAP;
        public static SafeList<int> MATERIAL_SELL_SILVER;
        public static SafeList<int> MATERIAL_RANK_LEVEL;
        public static SafeList<int> MATERIAL_TYPE;
        public static int[] MATERIAL_DEC_ITEM_ID0;
        public static int[] MATERIAL_DEC_ITEM_NUM0;
        public static int[] MATERIAL_DEC_ITEM_ID1;
        public static int[] MATERIAL_DEC_ITEM_NUM1;
        public const string OPERATION_MATERIAL_DATA_FILE = "Data/OperationMaterialData";

        public static void LoadTable()
        {
            int index;
            string str = ((TextAsset) AssetBundleData.GetLoadedDataByPath("Data/OperationMaterialData")).text;
            string[] strArray = str.Split(new char[] { '\n' });
            index = 0;
            while (index < strArray.Length)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
                index++;
            }
            // Rows 1..num2 follow the header line; the arrays have num2 + 1 slots, with slot 0
            // unused.
            int num2 = index - 1;
            MATERIAL_STROY_TEXT_MAP = new string[num2 + 1];
            MATERIAL_SELL_SILVER = new SafeList<int>(num2 + 1);
            MATERIAL_RANK_LEVEL = new SafeList<int>(num2 + 1);
            MATERIAL_TYPE = new SafeList<int>(num2 + 1);
            MATERIAL_DEC_ITEM_ID0 = new int[num2 + 1];
            MATERIAL_DEC_ITEM_NUM0 = new int[num2 + 1];
            MATERIAL_DEC_ITEM_ID1 = new int[num2 + 1];
            MATERIAL_DEC_ITEM_NUM1 = new int[num2 + 1];
            // Set before any row is parsed, so it already holds the row count if a later parse
            // throws.
            MATERIAL_NUM = num2;
            index = 1;
            while (index <= num2)
            {
                string[] items = strArray[index].Split(new char[] { '\t' });
                // Rows with fewer than 8 columns are skipped and keep the values the new arrays
                // start with.
                if (items.Length >= 8)
                {
                    MATERIAL_STROY_TEXT_MAP[index] = items[0];
                    // Columns 1 to 7 go through int.Parse. A non-number throws FormatException and
                    // stops the load part way, leaving only the earlier rows filled.
                    MATERIAL_SELL_SILVER[index] = int.Parse(items[1]);
                    MATERIAL_RANK_LEVEL[index] = int.Parse(items[2]);
                    MATERIAL_TYPE[index] = int.Parse(items[3]);
                    MATERIAL_DEC_ITEM_ID0[index] = int.Parse(items[4]);
                    MATERIAL_DEC_ITEM_NUM0[index] = int.Parse(items[5]);
                    MATERIAL_DEC_ITEM_ID1[index] = int.Parse(items[6]);
                    MATERIAL_DEC_ITEM_NUM1[index] = int.Parse(items[7]);
                }
                index++;
            }
        }

        public static void Init()
        {
            LoadTable();
        }

        // The columns under the names EquipmentMetaBase reads them by, in column order: rarity (1),
        // max level (2), name id (3), description id (4), evolve id (5) and figure id (6).
        public static SafeList<int> zum { get { return MATERIAL_SELL_SILVER; } }
        public static SafeList<int> zun { get { return MATERIAL_RANK_LEVEL; } }
        public static SafeList<int> zuo { get { return MATERIAL_TYPE; } }
        public static int[] zup { get { return MATERIAL_DEC_ITEM_ID0; } }
        public static int[] zuq { get { return MATERIAL_DEC_ITEM_NUM0; } }
        public static int[] zur { get { return MATERIAL_DEC_ITEM_ID1; } }
    }
}
