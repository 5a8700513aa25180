using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The achievement table, read from a tab-separated text asset with a header row: id, total
    /// progress, finish status, description text id, title text id, score, initial progress and
    /// display order. Arrays are indexed by row from 1; slot 0 is left unused.
    /// </summary>
    public class AchievementGeneralLogicData
    {
        public const string ASSET_NAME = "Data/AchievementData";
        /// <summary>The number of achievements.</summary>
        public static int wkl;
        public static int[] wkm;
        public static int[] wkn;
        public static int[] wko;
        public static int[] wkp;
        public static int[] wkq;
        public static int[] wkr;
        public static int[] wks;
        public static int[] wkt;

        public static void wku()
        {
            TextAsset asset = AssetBundleData.aaj(ASSET_NAME) as TextAsset;
            string[] lines = asset.text.Split(new char[] { '\n' });
            int count = 0;
            while (count + 1 < lines.Length && lines[count + 1].Trim().Length > 0)
            {
                count++;
            }
            wkl = count;
            wkm = new int[count + 1];
            wkn = new int[count + 1];
            wko = new int[count + 1];
            wkp = new int[count + 1];
            wkq = new int[count + 1];
            wkr = new int[count + 1];
            wks = new int[count + 1];
            wkt = new int[count + 1];
            for (int i = 1; i <= count; i++)
            {
                string[] fields = lines[i].TrimEnd('\r').Split(new char[] { '\t' });
                wkm[i] = int.Parse(fields[0]);
                wkn[i] = int.Parse(fields[1]);
                wko[i] = int.Parse(fields[2]);
                wkp[i] = int.Parse(fields[3]);
                wkq[i] = int.Parse(fields[4]);
                wkr[i] = int.Parse(fields[5]);
                wks[i] = int.Parse(fields[6]);
                wkt[i] = int.Parse(fields[7]);
            }
        }

        /// <summary>The total progress the achievement with this id needs, or 0 for an unknown id.</summary>
        public static int wku(int achievementId)
        {
            for (int i = 1; i <= wkl; i++)
            {
                if (wkm[i] == achievementId)
                {
                    return wkn[i];
                }
            }
            return 0;
        }
    }
}
