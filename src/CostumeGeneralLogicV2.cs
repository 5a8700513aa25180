/*
 * Loads the costume table from a tab-separated text asset into parallel static arrays indexed by
 * row number from 1, leaving slot 0 and the header out. ynn() (or yno(), which calls it) must run
 * before any lookup, since the arrays are created there and the stat methods index them without
 * checks. The stat methods compute a base plus a per-level step, and the property block lookup
 * adds an equipment promotion value on top. The many size properties all report the row count, and
 * CostumeRarity keeps a working copy of the rarity column until the table is reloaded.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class CostumeGeneralLogicV2
    {
        public const string ymm = "Data/CostumeData";
        /// <summary>
        /// Row count of the loaded table; rows are numbered 1 to ymn.
        /// </summary>
        public static int ymn;
        public static string[] ymo;
        public static SafeList<int> ymp;
        public static SafeList<int> ymq;
        public static SafeList<int> ymr;
        public static SafeList<int> yms;
        public static SafeList<int> ymt;
        public static SafeList<float> ymu;
        public static SafeList<float> ymv;
        public static SafeList<float> ymw;
        public static SafeList<float> ymx;
        public static SafeList<string> ymy;
        public static int[] ymz;
        public static int[] yna;
        public static int[] ynb;
        public static int[] ync;
        public static int[] ynd;
        public static SafeList<float> yne;
        public static SafeList<float> ynf;
        public static SafeList<int> yng;
        public static SafeList<int>[] ynh;
        public static List<SafeList<float>>[] yni;
        public static int[] ynj;
        public static SafeList<float> ynk;
        public static SafeList<int>[] ynl;
        public static SafeList<int> ynm;

        public static void ynn()
        {
            TextAsset asset = AssetBundleData.aaj("Data/CostumeData") as TextAsset;
            // Splits on '\n' only; lines[0] is the header and the loop below skips it.
            string[] lines = asset.text.Split(new char[]{'\n'});
            int num = 0;
            // Counts up to the first empty line; anything after an empty line, such as the blank
            // entry left by a trailing newline, is ignored.
            while (num < lines.Length)
            {
                if (lines[num].Length < 1)
                {
                    break;
                }
                num++;
            }
            // Rows are lines[1] to lines[num - 1]. Example: a header, three rows and a final
            // newline split into five entries, the loop stops at index 4, and count is 3.
            int count = num - 1;
            // Each array gets count + 1 slots so a row number indexes it directly.
            ymo = new string[count + 1];
            ymp = new SafeList<int>(count + 1);
            ymq = new SafeList<int>(count + 1);
            ymr = new SafeList<int>(count + 1);
            yms = new SafeList<int>(count + 1);
            ymt = new SafeList<int>(count + 1);
            ymu = new SafeList<float>(count + 1);
            ymv = new SafeList<float>(count + 1);
            ymw = new SafeList<float>(count + 1);
            ymx = new SafeList<float>(count + 1);
            ymy = new SafeList<string>(count + 1);
            ymz = new int[count + 1];
            yna = new int[count + 1];
            ynb = new int[count + 1];
            ync = new int[count + 1];
            ynd = new int[count + 1];
            yne = new SafeList<float>(count + 1);
            ynf = new SafeList<float>(count + 1);
            yng = new SafeList<int>(count + 1);
            ynh = new SafeList<int>[count + 1];
            yni = new List<SafeList<float>>[count + 1];
            ynj = new int[count + 1];
            ynk = new SafeList<float>(count + 1);
            ynl = new SafeList<int>[count + 1];
            ynm = new SafeList<int>(count + 1);
            ymn = count;
            for (num = 1; num <= count; num++)
            {
                string[] vs = lines[num].Split(new char[]{'\t'});
                // Rows with fewer than 18 (0x12) fields are skipped, but ynm is still set for them
                // below.
                if (vs.Length >= 0x12)
                {
                    ymo[num] = vs[0];
                    ymp[num] = int.Parse(vs[1]);
                    ymq[num] = int.Parse(vs[2]);
                    ymr[num] = int.Parse(vs[3]);
                    yms[num] = int.Parse(vs[4]);
                    ymt[num] = int.Parse(vs[5]);
                    // Floats use the invariant culture so a '.' decimal point parses the same
                    // under any device locale.
                    ymu[num] = float.Parse(vs[6], CultureInfo.InvariantCulture);
                    ymv[num] = float.Parse(vs[7], CultureInfo.InvariantCulture);
                    ymw[num] = float.Parse(vs[8], CultureInfo.InvariantCulture);
                    ymx[num] = float.Parse(vs[9], CultureInfo.InvariantCulture);
                    ymy[num] = vs[10];
                    ymz[num] = int.Parse(vs[11]);
                    yna[num] = int.Parse(vs[12]);
                    ynb[num] = int.Parse(vs[13]);
                    ync[num] = int.Parse(vs[14]);
                    // ynd comes from column 56 (0x38), out of order with its neighbours.
                    ynd[num] = int.Parse(vs[0x38]);
                    yne[num] = float.Parse(vs[15], CultureInfo.InvariantCulture);
                    ynf[num] = float.Parse(vs[0x10], CultureInfo.InvariantCulture);
                    // Column 17 gives how many property blocks follow. Block k spans seven columns
                    // from 18 + 7k: an int id, then six floats; for example block 1 covers columns
                    // 25 to 31.
                    yng[num] = int.Parse(vs[0x11]);
                    ynh[num] = new SafeList<int>();
                    yni[num] = new List<SafeList<float>>();
                    for (int k = 0; k < yng[num]; k++)
                    {
                        ynh[num].Add(int.Parse(vs[0x12 + (7 * k)]));
                        SafeList<float> list = new SafeList<float>();
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 1], CultureInfo.InvariantCulture));
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 2], CultureInfo.InvariantCulture));
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 3], CultureInfo.InvariantCulture));
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 4], CultureInfo.InvariantCulture));
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 5], CultureInfo.InvariantCulture));
                        list.Add(float.Parse(vs[(0x12 + (7 * k)) + 6], CultureInfo.InvariantCulture));
                        yni[num].Add(list);
                    }
                    // Columns 53, 55 and 57 (0x35, 0x37, 0x39) follow the block area.
                    ynj[num] = int.Parse(vs[0x35]);
                    ynk[num] = float.Parse(vs[0x37], CultureInfo.InvariantCulture);
                    // Column 57 is a ';'-separated id list; empty, non-numeric and zero entries
                    // are dropped, so "3;0;x;5" gives 3 and 5.
                    string[] vs2 = vs[0x39].Split(new char[]{';'});
                    ynl[num] = new SafeList<int>();
                    for (int i = 0; i < vs2.Length; i++)
                    {
                        int result = 0;
                        if (int.TryParse(vs2[i], out result) && (result != 0))
                        {
                            ynl[num].Add(result);
                        }
                    }
                }
                // ynm mirrors column 2 for every row, including rows skipped by the length check.
                ynm[num] = ymq[num];
            }
        }

        /// <summary>
        /// Reloading re-reads the asset and replaces every array, which also makes CostumeRarity
        /// rebuild its copy.
        /// </summary>
        public static void yno()
        {
            ynn();
        }

        /// <summary>
        /// Base from column 6 plus (lvl - 1) times the step in column 7, truncated toward zero by
        /// the int cast. Example: base 100, step 12.5, lvl 3 gives 125; lvl 1 gives the base.
        /// </summary>
        public static int ynn(int avatarId, int lvl)
        {
            return (int) (ymu[avatarId] + ((lvl - 1) * ymv[avatarId]));
        }

        /// <summary>
        /// Same formula with columns 8 and 9.
        /// </summary>
        public static int yno(int avatarId, int lvl)
        {
            return (int) (ymw[avatarId] + ((lvl - 1) * ymx[avatarId]));
        }

        /// <summary>
        /// Same formula with columns 15 and 16.
        /// </summary>
        public static int ynp(int avatarId, int lvl)
        {
            return (int) (yne[avatarId] + ((lvl - 1) * ynf[avatarId]));
        }

        public static float ynn(int avatarId)
        {
            return ynk[avatarId];
        }

        /// <summary>
        /// Column 55 value scaled by count.
        /// </summary>
        public static float apyq(int avatarId, int count)
        {
            return (ynk[avatarId] * count);
        }

        public static int[] apyr(int avatarId)
        {
            return ynl[avatarId].ToArray();
        }

        /// <summary>
        /// Looks up a promotion value under the costume meta id, row plus 1000 (0x3e8) as
        /// AllCostumeId builds it, and multiplies it by propID.
        /// </summary>
        public static float yno(int avatarId, int lvl, int propID, int promotionID)
        {
            float equipedPromotePropValue = EquipmentGeneralLogicData.wrp(avatarId + 0x3e8, lvl, promotionID);
            return (equipedPromotePropValue * propID);
        }

        /// <summary>
        /// Finds the first property block whose id equals propID. isFixedMax picks one of the first
        /// three floats as the base, and the float three places later is its per-level step.
        /// Example: floats 10, 0, 0, 2, 0, 0 with isFixedMax 0 and lvl 5 give 10 + 4 × 2 = 18, to
        /// which the four-argument overload's value is added. An id with no block throws
        /// InvalidStateException.
        /// </summary>
        public static float yno(int avatarId, int lvl, int propID, int promotionID, int isFixedMax)
        {
            for (int i = 0; i < ynh[avatarId].Count; i++)
            {
                if (ynh[avatarId][i] == propID)
                {
                    float v = yni[avatarId][i][isFixedMax] + ((lvl - 1) * yni[avatarId][i][isFixedMax + 3]);
                    v += yno(avatarId, propID, promotionID, isFixedMax);
                    return v;
                }
            }
            throw new MoleExceptions.InvalidStateException(string.Format(": propID not found {0}, {1}", avatarId, propID));
        }

        // The names callers use for the members above.
        public static float GetEmblemEnhanced(int avatarId, int lvl, int propID, int promotionID, int isFixedMax) { return yno(avatarId, lvl, propID, promotionID, isFixedMax); }
        public static float GetHPIncreaseRateByCostume(int avatarId, int lvl, int propID, int promotionID, int isFixedMax) { return yno(avatarId, lvl, propID, promotionID, isFixedMax); }
        /// <summary>
        /// Every property from here to m_dressSlotMaximum returns the row count ymn.
        /// </summary>
        public static int AllCostumeNum { get { return ymn; } }
        /// <summary>The icons one atlas material holds, as FriendGeneralLogicDataV2.ApplyIcon counts them.</summary>
        public static int COSTUME_ICON_ROW { get { return ymn; } }
        public static int COSTUME_AREA_ICON_AMOUNT { get { return ymn; } }
        /// <summary>An icon index is (grade - 1) times the costume count plus the costume, as members, friends and notifications build it.</summary>
        public static int IndexStride { get { return ymn; } }
        public static int LEVEL_PER_GRADE { get { return ymn; } }
        public static int EQUIPMENT_MAX_LEVEL { get { return ymn; } }
        public static int COSTUME_COUNT_PER_ROW { get { return ymn; } }
        public static int ICON_NUMBER_EVERY_PAGE { get { return ymn; } }
        public static int MAX_PHOTO_IN_ONE_IMAGE { get { return ymn; } }
        public static int PIC_NUM_PER_MAT { get { return ymn; } }
        public static int RoleIconSheet_Column { get { return ymn; } }
        /// <summary>The costume ids run from 1001 to 1000 plus the costume count.</summary>
        public static int maxCostumeCount { get { return ymn; } }
        public static int m_dressSlotMaximum { get { return ymn; } }
        /// <summary>The costume meta ids, 1000 plus the row; slot 0 is left unused.</summary>
        public static int[] AllCostumeId { get { int[] ids = new int[ymn + 1]; for (int i = 1; i <= ymn; i++) { ids[i] = 1000 + i; } return ids; } }
        /// <summary>The rarity each costume has in the table (column 2).</summary>
        public static int[] CostumeDefaultRarity { get { return ymq.ToArray(); } }
        /// <summary>
        /// The ymq list costumeRarity was built from; a reload creates a new ymq, the reference
        /// test fails, and the copy is rebuilt from the table.
        /// </summary>
        private static SafeList<int> rarityTable;
        /// <summary>
        /// CostumeRarity returns this same array each time, so changes made through it last until
        /// the next reload.
        /// </summary>
        private static int[] costumeRarity;
        /// <summary>The rarity in use, which starts as the table's and may be raised by an evolution chain; a reloaded table starts it again.</summary>
        public static int[] CostumeRarity { get { if (rarityTable != ymq) { rarityTable = ymq; costumeRarity = CostumeDefaultRarity; } return costumeRarity; } }
    }
}
