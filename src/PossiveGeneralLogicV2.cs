/*
 * Loads the passive table from a tab-separated text asset into parallel static lists, indexed by
 * row from 1, and answers per-level values from them. aadl() must run first, since every lookup
 * reads the lists it allocates. Each row holds a variable number of props, each an id followed by
 * six floats, which aadm with five arguments searches. The property aliases return these same
 * lists under other names, so they share state with the loaded fields.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Passive table, laid out like the costume table (CostumeGeneralLogicV2) and loaded from a
    /// tab-separated text asset. Arrays are indexed by passive id, meta id minus 2000, from 1;
    /// slot 0 is left unused.
    /// </summary>
    public class PossiveGeneralLogicV2
    {
        public const string aacq = "Data/PossiveData";
        public static int AllPossiveNum;
        public static SafeList<int> aacr;
        public static SafeList<int> aacs;
        public static SafeList<int> aact;
        public static SafeList<int> aacu;
        public static SafeList<float> aacv;
        public static SafeList<float> aacw;
        public static SafeList<float> aacx;
        public static SafeList<float> aacy;
        /// <summary>
        /// Columns 9 to 13 in order: name text id, description text id, evolve id, figure id, group
        /// id.
        /// </summary>
        public static int[] aacz;
        public static int[] aada;
        public static int[] aadb;
        public static int[] aadc;
        public static int[] aadd;
        public static SafeList<int> aade;
        public static SafeList<int>[] aadf;
        public static List<SafeList<float>>[] aadg;
        public static int[] aadh;
        public static SafeList<float> aadi;
        public static SafeList<int>[] aadj;
        public static SafeList<int> aadk;
        public static int[] AllPossiveId;
        public static int[] PossiveDefaultRarity;
        public static int[] PossiveRarity;

        // The names callers use for the fields above.
        public static int tempMax { get { return AllPossiveNum; } }
        /// <summary>
        /// Like tempMax, returns the row count that aadl loaded, which is 0 before aadl runs.
        /// </summary>
        public static int s_possiveSlotMaximum { get { return AllPossiveNum; } }
        /// <summary>
        /// These three aliases return the prop-count list, and the next three return the prop-id
        /// lists.
        /// </summary>
        public static SafeList<int> _possiveEquipment { get { return aade; } }
        public static SafeList<int> MODIFIER_COUNTS { get { return aade; } }
        public static SafeList<int> EnhanceCountTable { get { return aade; } }
        public static SafeList<int>[] _possiveEquipmentSet { get { return aadf; } }
        public static SafeList<int>[] MODIFIER_IDS { get { return aadf; } }
        public static SafeList<int>[] EnhanceIdTable { get { return aadf; } }
        public static SafeList<int> passiveSuitIds { get { return aadk; } }

        /// <summary>
        /// Reads the table. Columns as in the costume table: 0 name, 1 rarity, 2 cost, 3 max level,
        /// 4 exp curve, 5..8 base and step of two growth values, 9 name text id, 10 description
        /// text id, 11 evolve id, 12 figure id, 13 group id, 14 prop count, then per prop an id and
        /// six floats (base 0..2, step 0..2), then skill id, skill ratio, display rarity and a
        /// semicolon list.
        /// </summary>
        public static void aadl()
        {
            TextAsset asset = AssetBundleData.aaj(aacq) as TextAsset;
            // A missing asset yields one empty line, so count becomes 0 and every list has only
            // the unused slot.
            string[] lines = asset == null ? new string[] { string.Empty } : asset.text.Split(new char[] { '\n' });
            int num = 0;
            // Counts lines up to the first blank one, header included. A header plus three rows
            // and a trailing newline gives num 4, so count is 3.
            while (num < lines.Length && lines[num].Trim().Length > 0)
            {
                num++;
            }
            int count = num > 0 ? num - 1 : 0;
            AllPossiveNum = count;
            // Every list gets count + 1 slots so that rows 1 to count index directly.
            aacr = new SafeList<int>(count + 1);
            aacs = new SafeList<int>(count + 1);
            aact = new SafeList<int>(count + 1);
            aacu = new SafeList<int>(count + 1);
            aacv = new SafeList<float>(count + 1);
            aacw = new SafeList<float>(count + 1);
            aacx = new SafeList<float>(count + 1);
            aacy = new SafeList<float>(count + 1);
            aacz = new int[count + 1];
            aada = new int[count + 1];
            aadb = new int[count + 1];
            aadc = new int[count + 1];
            aadd = new int[count + 1];
            aade = new SafeList<int>(count + 1);
            aadf = new SafeList<int>[count + 1];
            aadg = new List<SafeList<float>>[count + 1];
            aadh = new int[count + 1];
            aadi = new SafeList<float>(count + 1);
            aadj = new SafeList<int>[count + 1];
            aadk = new SafeList<int>(count + 1);
            AllPossiveId = new int[count + 1];
            PossiveDefaultRarity = new int[count + 1];
            PossiveRarity = new int[count + 1];
            for (num = 1; num <= count; num++)
            {
                string[] vs = lines[num].TrimEnd('\r').Split(new char[] { '\t' });
                // Ids come from row order, not from a column, so row 5 gets 2005.
                AllPossiveId[num] = 2000 + num;
                // Column 0 is not read.
                aacr[num] = int.Parse(vs[1]);
                aacs[num] = int.Parse(vs[2]);
                aact[num] = int.Parse(vs[3]);
                aacu[num] = int.Parse(vs[4]);
                // The invariant culture makes "1.5" parse the same on any device locale.
                aacv[num] = float.Parse(vs[5], CultureInfo.InvariantCulture);
                aacw[num] = float.Parse(vs[6], CultureInfo.InvariantCulture);
                aacx[num] = float.Parse(vs[7], CultureInfo.InvariantCulture);
                aacy[num] = float.Parse(vs[8], CultureInfo.InvariantCulture);
                aacz[num] = int.Parse(vs[9]);
                aada[num] = int.Parse(vs[10]);
                aadb[num] = int.Parse(vs[11]);
                aadc[num] = int.Parse(vs[12]);
                aadd[num] = int.Parse(vs[13]);
                aade[num] = int.Parse(vs[14]);
                aadf[num] = new SafeList<int>();
                aadg[num] = new List<SafeList<float>>();
                int col = 15;
                // Each prop takes seven columns. With two props they sit at 15 to 21 and 22 to 28,
                // and col ends at 29 for the skill columns.
                for (int k = 0; k < aade[num]; k++)
                {
                    aadf[num].Add(int.Parse(vs[col]));
                    SafeList<float> list = new SafeList<float>();
                    for (int j = 1; j <= 6; j++)
                    {
                        list.Add(float.Parse(vs[col + j], CultureInfo.InvariantCulture));
                    }
                    aadg[num].Add(list);
                    col += 7;
                }
                aadh[num] = int.Parse(vs[col]);
                aadi[num] = float.Parse(vs[col + 1], CultureInfo.InvariantCulture);
                aadk[num] = int.Parse(vs[col + 2]);
                aadj[num] = new SafeList<int>();
                // The semicolon list is optional. Entries that fail to parse, or parse to 0, are
                // skipped, so "3;;0;7" gives [3, 7].
                if (vs.Length > col + 3)
                {
                    foreach (string entry in vs[col + 3].Split(new char[] { ';' }))
                    {
                        int result;
                        if (int.TryParse(entry, out result) && result != 0)
                        {
                            aadj[num].Add(result);
                        }
                    }
                }
                // Both rarity arrays start from column 1.
                PossiveDefaultRarity[num] = aacr[num];
                PossiveRarity[num] = aacr[num];
            }
        }

        /// <summary>Linear growth by level: base + (lvl − 1) × step, truncated toward zero.</summary>
        public static int aadl(int possiveId, int lvl)
        {
            // With base 10 and step 2.4 at level 3, the result is 10 + 2 × 2.4 = 14.8, returned as
            // 14.
            return (int)(aacv[possiveId] + ((lvl - 1) * aacw[possiveId]));
        }

        public static int aadm(int possiveId, int lvl)
        {
            // Applies the same formula to the second growth pair, columns 7 and 8.
            return (int)(aacx[possiveId] + ((lvl - 1) * aacy[possiveId]));
        }

        public static float aqqy(int possiveId, int count)
        {
            // Scales the skill ratio from column col + 1 linearly by count.
            return aadi[possiveId] * count;
        }

        public static int[] aqqz(int possiveId)
        {
            return aadj[possiveId].ToArray();
        }

        /// <summary>
        /// isFixedMax picks the base index (0..2); the matching per-level step sits 3 entries
        /// later. Throws if the passive has no such prop.
        /// </summary>
        public static float aadm(int possiveId, int lvl, int propID, int promotionID, int isFixedMax)
        {
            // Searches the props in row order, so a duplicate prop id returns the first match.
            for (int i = 0; i < aadf[possiveId].Count; i++)
            {
                if (aadf[possiveId][i] == propID)
                {
                    // isFixedMax 1 with values [5, 2, 0, 0.5, 1, 0] at level 4 gives 2 + 3 × 1 =
                    // 5. An isFixedMax outside 0 to 2 indexes beyond the six floats.
                    return aadg[possiveId][i][isFixedMax] + ((lvl - 1) * aadg[possiveId][i][isFixedMax + 3]);
                }
            }
            // Reached when no prop id matches, including when the passive has no props.
            throw new MoleExceptions.InvalidStateException(string.Format(": propID not found {0}, {1}", possiveId, propID));
        }

        // The names callers use for the methods above.
        public static float GetHPIncreaseRateByPossive(int possiveId, int lvl, int propID, int promotionID, int isFixedMax) { return aadm(possiveId, lvl, propID, promotionID, isFixedMax); }
        public static float GetEmblemEnhancedPercentage(int possiveId, int lvl, int propID, int promotionID, int isFixedMax) { return aadm(possiveId, lvl, propID, promotionID, isFixedMax); }
        /// <summary>
        /// Uses the second growth pair (columns 7 and 8) through aadm with two arguments, not the
        /// prop lookup.
        /// </summary>
        public static float GetPassiveBonus(int possiveId, int lvl) { return aadm(possiveId, lvl); }
    }
}
