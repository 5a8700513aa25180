/*
 * Loads the stage-bonus table into static lists indexed by row number starting at 1. The table is
 * a tab-separated text asset with one header line and one row per bonus level, and the first empty
 * line ends it.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class StageBonusGeneralLogicData
    {
        private const string ASSET_NAME = "Data/StageBonus";
        public static SafeList<int> bonus;
        public static int bonusLevelTotal;
        public static int[] maxBonusAmount;
        public static SafeList<int> percentage;
        public static SafeList<int> showAmount;
        public static SafeList<int> showItem;

        public static void Load()
        {
            int num;
            TextAsset asset = AssetBundleData.Load("Data/StageBonus") as TextAsset;
            string[] strArray = asset.text.Split(new char[] { '\n' });
            // Stops at the first empty line. For "h\nA\nB\n" the split gives ["h","A","B",""], so
            // num ends at 3 and bonusLevelTotal is 2.
            for (num = 0; num < strArray.Length; num++)
            {
                if (strArray[num].Length < 1)
                {
                    break;
                }
            }
            bonusLevelTotal = num - 1;
            // Sized one larger so row numbers can be used directly as indices; slot 0 is never
            // filled.
            bonus = new SafeList<int>(bonusLevelTotal + 1);
            percentage = new SafeList<int>(bonusLevelTotal + 1);
            showItem = new SafeList<int>(bonusLevelTotal + 1);
            showAmount = new SafeList<int>(bonusLevelTotal + 1);
            maxBonusAmount = new int[bonusLevelTotal + 1];
            for (num = 1; num <= bonusLevelTotal; num++)
            {
                string[] strArray2 = strArray[num].Split(new char[] { '\t' });
                bonus[num] = int.Parse(strArray2[0]);
                percentage[num] = int.Parse(strArray2[1]);
                showItem[num] = int.Parse(strArray2[2]);
                showAmount[num] = int.Parse(strArray2[3]);
                maxBonusAmount[num] = int.Parse(strArray2[4]);
            }
        }
    }
}
