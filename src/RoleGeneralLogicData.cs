using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The role table, read on first use from a tab-separated text asset with a header row: role
    /// id (1 up), name text id, description text id, figure id, HP bonus, experience bonus, then
    /// per prop six floats (base 0..2, step 0..2). Arrays are indexed by role id, meta id minus
    /// 4000; slot 0 is left unused.
    /// </summary>
    public class RoleGeneralLogicData
    {
        public const string ASSET_NAME = "Data/RoleData";
        /// <summary>The number of roles.</summary>
        public static int xov;
        public static int[] xox;
        public static int[] xpa;
        public static int[] xpc;
        public static float[] hpBonus;
        public static float[] expBonus;
        public static int[] xpe;
        public static List<SafeList<float>>[] xpg;

        static RoleGeneralLogicData()
        {
            TextAsset asset = AssetBundleData.aaj(ASSET_NAME) as TextAsset;
            string[] lines = asset.text.Split(new char[] { '\n' });
            int count = 0;
            while (count + 1 < lines.Length && lines[count + 1].Trim().Length > 0)
            {
                count++;
            }
            xov = count;
            xox = new int[count + 1];
            xpa = new int[count + 1];
            xpc = new int[count + 1];
            hpBonus = new float[count + 1];
            expBonus = new float[count + 1];
            xpe = new int[count + 1];
            xpg = new List<SafeList<float>>[count + 1];
            for (int i = 1; i <= count; i++)
            {
                string[] fields = lines[i].TrimEnd('\r').Split(new char[] { '\t' });
                int id = int.Parse(fields[0]);
                xox[id] = int.Parse(fields[1]);
                xpa[id] = int.Parse(fields[2]);
                xpc[id] = int.Parse(fields[3]);
                hpBonus[id] = float.Parse(fields[4], System.Globalization.CultureInfo.InvariantCulture);
                expBonus[id] = float.Parse(fields[5], System.Globalization.CultureInfo.InvariantCulture);
                xpg[id] = new List<SafeList<float>>();
                for (int col = 6; col + 5 < fields.Length; col += 6)
                {
                    SafeList<float> prop = new SafeList<float>();
                    for (int k = 0; k < 6; k++)
                    {
                        prop.Add(float.Parse(fields[col + k], System.Globalization.CultureInfo.InvariantCulture));
                    }
                    xpg[id].Add(prop);
                }
                xpe[id] = xpg[id].Count;
            }
        }

        // The names callers use for the role count.
        public static int m_iMaxRole { get { return xov; } }
        public static int supmax { get { return xov; } }
    }
}
