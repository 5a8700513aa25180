/*
 * Loads the material table from the tab-separated text asset Data/MaterialData into parallel
 * static arrays, one slot per row, and prices materials from linear curves held in it. LoadTable
 * builds new arrays on every call, so references taken before a reload keep the old data; Init
 * simply calls it. MaterialRarity caches an array built from the column 2 list and rebuilds it
 * after a reload. The short-named properties hand the same arrays to EquipmentMetaBase.
 */
namespace QuavaVan
{
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class MaterialGeneralLogic
    {
        public static int MATERIAL_NUM;
        public static string[] MATERIAL_STROY_TEXT_MAP;
        public static SafeList<int> MATERIAL_PRICE;
        public static SafeList<int> MATERIAL_DEC_SHOP_POINT_PER_BUY;
        public static SafeList<int> MATERIAL_RANK_LEVEL;
        public static SafeList<int> MATERIAL_TYPE;
        public static SafeList<int> MATERIAL_TAG;
        public static SafeList<float> MATERIAL_BUY_PRICE_A;
        public static SafeList<float> MATERIAL_BUY_PRICE_B;
        public static SafeList<float> MATERIAL_SELL_SILVER_A;
        public static SafeList<float> MATERIAL_SELL_SILVER_B;
        public static SafeList<int> MATERIAL_RESTORE_RESIN;
        public static int[] MATERIAL_MAX_TRUSTSHIP_NUM;
        public static int[] MATERIAL_DEC_SILVER_COST;
        public static int[] MATERIAL_DEC_ITEM_ID;
        public static int[] MATERIAL_DEC_ITEM_NUM;
        public static int[] MATERIAL_LEVEL_TO_MATERIAL_ID;
        public static SafeList<int> MATERIAL_SELL_PRICE;
        public const string MATERIAL_DATA_FILE = "Data/MaterialData";

        public static void LoadTable()
        {
            int index;
            string str = ((TextAsset) AssetBundleData.GetLoadedDataByPath("Data/MaterialData")).text;
            string[] strArray = str.Split(new char[] { '\n' });
            index = 0;
            // Counts lines up to the first empty one. Rows after a blank line are not read, and
            // neither is the empty piece left by a trailing newline.
            while (index < strArray.Length)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
                index++;
            }
            int num2 = index - 1;
            MATERIAL_STROY_TEXT_MAP = new string[num2 + 1];
            MATERIAL_PRICE = new SafeList<int>(num2 + 1);
            MATERIAL_DEC_SHOP_POINT_PER_BUY = new SafeList<int>(num2 + 1);
            MATERIAL_RANK_LEVEL = new SafeList<int>(num2 + 1);
            MATERIAL_TYPE = new SafeList<int>(num2 + 1);
            MATERIAL_TAG = new SafeList<int>(num2 + 1);
            MATERIAL_BUY_PRICE_A = new SafeList<float>(num2 + 1);
            MATERIAL_BUY_PRICE_B = new SafeList<float>(num2 + 1);
            MATERIAL_SELL_SILVER_A = new SafeList<float>(num2 + 1);
            MATERIAL_SELL_SILVER_B = new SafeList<float>(num2 + 1);
            MATERIAL_RESTORE_RESIN = new SafeList<int>(num2 + 1);
            MATERIAL_MAX_TRUSTSHIP_NUM = new int[num2 + 1];
            MATERIAL_DEC_SILVER_COST = new int[num2 + 1];
            MATERIAL_DEC_ITEM_ID = new int[num2 + 1];
            MATERIAL_DEC_ITEM_NUM = new int[num2 + 1];
            MATERIAL_LEVEL_TO_MATERIAL_ID = new int[num2 + 1];
            MATERIAL_SELL_PRICE = new SafeList<int>(num2 + 1);
            MATERIAL_NUM = num2;
            index = 1;
            while (index <= num2)
            {
                string[] items = strArray[index].Split(new char[] { '\t' });
                // Rows with fewer than 17 columns are skipped here and keep the values the new
                // arrays start with. Column 15 is not read.
                if (items.Length >= 0x11)
                {
                    MATERIAL_STROY_TEXT_MAP[index] = items[0];
                    MATERIAL_PRICE[index] = int.Parse(items[1]);
                    MATERIAL_DEC_SHOP_POINT_PER_BUY[index] = int.Parse(items[2]);
                    MATERIAL_RANK_LEVEL[index] = int.Parse(items[3]);
                    MATERIAL_TYPE[index] = int.Parse(items[4]);
                    MATERIAL_TAG[index] = int.Parse(items[5]);
                    // Floats parse with the invariant culture, so a '.' decimal works on any
                    // device locale. The int columns use int.Parse, which throws on text that is
                    // not a number.
                    MATERIAL_BUY_PRICE_A[index] = float.Parse(items[6], CultureInfo.InvariantCulture);
                    MATERIAL_BUY_PRICE_B[index] = float.Parse(items[7], CultureInfo.InvariantCulture);
                    MATERIAL_SELL_SILVER_A[index] = float.Parse(items[8], CultureInfo.InvariantCulture);
                    MATERIAL_SELL_SILVER_B[index] = float.Parse(items[9], CultureInfo.InvariantCulture);
                    MATERIAL_RESTORE_RESIN[index] = int.Parse(items[10]);
                    MATERIAL_MAX_TRUSTSHIP_NUM[index] = int.Parse(items[11]);
                    MATERIAL_DEC_SILVER_COST[index] = int.Parse(items[12]);
                    MATERIAL_DEC_ITEM_ID[index] = int.Parse(items[13]);
                    MATERIAL_DEC_ITEM_NUM[index] = int.Parse(items[14]);
                    MATERIAL_LEVEL_TO_MATERIAL_ID[index] = int.Parse(items[0x10]);
                }
                // Runs for every row, skipped or not, so the sell price list mirrors the column 2
                // list.
                MATERIAL_SELL_PRICE[index] = MATERIAL_DEC_SHOP_POINT_PER_BUY[index];
                index++;
            }
        }

        public static void Init()
        {
            LoadTable();
        }

        public static int GetBuyPrice(int materialID, int num)
        {
            // Computes A + (num − 1) × B and truncates toward zero. For example, A = 100, B = 20
            // and num = 3 give 140, and num = 1 gives A. materialID is a row index,
            // 1..MATERIAL_NUM.
            return (int) ((MATERIAL_BUY_PRICE_A[materialID] + ((num - 1) * MATERIAL_BUY_PRICE_B[materialID])));
        }

        public static int GetSellPrice(int materialID, int num)
        {
            // Same linear form on the sell columns; for example, A = 50, B = 12.5 and num = 2 give
            // 62.
            return (int) ((MATERIAL_SELL_SILVER_A[materialID] + ((num - 1) * MATERIAL_SELL_SILVER_B[materialID])));
        }

        // The names callers use for the members above.
        public static int AllMaterialNum { get { return MATERIAL_NUM; } }
        /// <summary>The material meta ids, 3000 plus the row; slot 0 is left unused.</summary>
        public static int[] AllMaterialId { get { int[] ids = new int[MATERIAL_NUM + 1]; for (int i = 1; i <= MATERIAL_NUM; i++) { ids[i] = 3000 + i; } return ids; } }
        /// <summary>The rarity each material has in the table: column 2, as in the costume and weapon tables.</summary>
        public static int[] MaterialDefaultRarity { get { return MATERIAL_DEC_SHOP_POINT_PER_BUY.ToArray(); } }
        /// <summary>
        /// Cache for MaterialRarity. rarityTable remembers which list materialRarity was built
        /// from, so the array is rebuilt only after LoadTable puts a new list in place. Edits
        /// callers make to the returned array persist until then.
        /// </summary>
        private static SafeList<int> rarityTable;
        private static int[] materialRarity;
        /// <summary>The rarity in use, which starts as the table's and may be raised by an evolution chain; a reloaded table starts it again.</summary>
        public static int[] MaterialRarity { get { if (rarityTable != MATERIAL_DEC_SHOP_POINT_PER_BUY) { rarityTable = MATERIAL_DEC_SHOP_POINT_PER_BUY; materialRarity = MaterialDefaultRarity; } return materialRarity; } }

        // The fields under the names EquipmentMetaBase reads them by, which follow the fields
        // above in their declared order, as in the costume and weapon tables: rarity (column 2),
        // cost, max level, exp curve, feed kind (10), name, description, evolve and figure ids
        // (11 to 14), group id (16) and the shown rarity (the copy of column 2); the sort and
        // feed values are the two linear curves over the level.
        public static SafeList<int> zso { get { return MATERIAL_DEC_SHOP_POINT_PER_BUY; } }
        public static SafeList<int> zsp { get { return MATERIAL_RANK_LEVEL; } }
        public static SafeList<int> zsq { get { return MATERIAL_TYPE; } }
        public static SafeList<int> zsr { get { return MATERIAL_TAG; } }
        public static SafeList<int> zsw { get { return MATERIAL_RESTORE_RESIN; } }
        public static int[] zsx { get { return MATERIAL_MAX_TRUSTSHIP_NUM; } }
        public static int[] zsy { get { return MATERIAL_DEC_SILVER_COST; } }
        public static int[] zsz { get { return MATERIAL_DEC_ITEM_ID; } }
        public static int[] zta { get { return MATERIAL_DEC_ITEM_NUM; } }
        public static int[] ztb { get { return MATERIAL_LEVEL_TO_MATERIAL_ID; } }
        /// <summary>
        /// ztc returns the sell price list, which LoadTable fills from the same column 2 list that
        /// zso returns.
        /// </summary>
        public static SafeList<int> ztc { get { return MATERIAL_SELL_PRICE; } }
    }
}
