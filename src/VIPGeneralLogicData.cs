/*
 * Loads the VIP level-up and bonus tables from two tab-separated text assets into static per-level
 * lists, then answers queries from them. ParseLocalData must run first: it sets m_VIPMaxLevel from
 * the level-up row count, fills every list for levels 0 through that maximum, and builds
 * bonusExistTable, one flag list per bonus type 1 to 15. GetFormatBonusDes, GetBonusOrder and the
 * other queries read those lists by level and by bonus type, and the type also indexes the two
 * arrays of sort orders and localization ids. The properties at the end expose the same static
 * fields under other names.
 */
namespace QuavaVan {

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.Text.RegularExpressions;

// ----------------------------------------------------------------------
public class VIPGeneralLogicData {
    #region static fields

    // localization
    private const int IL_NONE = 10723;
    /// <summary>
    /// With IL_NONE above, these are the texts bonus type 6 can show in GetFormatBonusDes; each is
    /// used whole, with no placeholder filled in.
    /// </summary>
    private const int IL_HAS_1_DUNGEON = 10724;
    private const int IL_HAS_2_DUNGEON = 10725;
    private const int IL_HAS_3_DUNGEON = 10726;
    /// <summary>
    /// These are the texts bonus type 11 picks from, by which of the three float columns is
    /// positive: this one gets #1 filled, IL_HEAL_BONUS gets #1 and #2, and IL_HEAL_RECEIVED_BONOUS
    /// gets #1, #2 and #3.
    /// </summary>
    private const int IL_CRIT_RATING = 10700;
    private const int IL_HEAL_BONUS = 10701;
    private const int IL_HEAL_RECEIVED_BONOUS = 10702;

    // bundle name
    public const string VIP_LEVEL_UP_DATA_BUNDLE_NAME = "Data/VIPLevelUpData";
    public const string VIP_BONUS_BUNDLE_NAME = "Data/VIPBonusData";

    /// <summary>
    /// Indexed by bonus type 0 to 15 (16 entries) and read by GetBonusOrder, which skips entry 5
    /// because that type returns autofightNum for the level instead.
    /// </summary>
    public static readonly int[] BONUS_VALUE_TYPE_2_COIN_ORDER = {
0, 1, 4, 2, 3, 0, 5, 11, 6, 7, 9, 10, 8, 18, 20, 21
};
    /// <summary>
    /// Localization id of each bonus type's description template, indexed by type like the array
    /// above. GetFormatBonusDes reads it first for every type, so a type above 15 throws
    /// IndexOutOfRangeException there.
    /// </summary>
    public static readonly int[] BONUS_VALUE_TYPE_2_LOCALIZATION_ID = {
0, 10660, 10661, 10662, 10663, 10664, 10665, 10666, 10667, 10668, 10669, 10670, 10671, 70024, 19907, 19908
};

    /// <summary>
    /// A fixed constant, separate from m_VIPMaxLevel: ParseLocalData sizes and fills the per-level
    /// lists from the row count of the level-up data, not from this value.
    /// </summary>
    public const int MAX_LEVEL = 15;
    /// <summary>
    /// The emblem table's row before the VIP emblems: the emblem of type 5000 + n is row
    /// VIPEmblemIdxStart + n. The rows before it are the chapter emblems, one a chapter; the
    /// table gives room for 100 chapters.
    /// </summary>
    public const int VIPEmblemIdxStart = 100;

    /// <summary>
    /// Bonus type ids 1 to 15: GetFormatBonusDes switches on them, and they index bonusExistTable
    /// and the two arrays above.
    /// </summary>
    public const int VIP_ICON_NORMAL_STATE = 1;
    public const int VIP_ICON_SWEEP_STATE = 2;
    public const int VIP_ICON_RIVAL_STATE = 3;
    public const int VIP_ICON_ALCHEMY_STATE = 4;
    public const int VIP_ICON_MUB_INVADE_STATE = 5;
    public const int VIP_ICON_MUB_BOX_STATE = 6;
    public const int VIP_ICON_MUB_BUY_SP_STATE = 7;
    public const int VIP_ICON_MUB_REFRESH_STATE = 8;
    public const int VIP_ICON_MUB_SP_STATE = 9;
    public const int VIP_ICON_MUB_OPEN_STAIR = 10;
    public const int VIP_ICON_MUB_BUY_CYCLE_TIMES = 11;
    public const int VIP_ICON_MUB_GOD_NESS = 12;
    public const int VIP_ICON_MUB_HEAL = 13;
    public const int VIP_ICON_MUB_HEAL_RECEIVED = 14;
    public const int VIP_ICON_CRIT_RATING = 15;
    /// <summary>
    /// Localization ids of the names shown for bonus type 5 when the level's shopWithRMB_2 value
    /// equals VIP_GM_LV_API or VIP_NORMAL_LV_API respectively, in place of an equipment name.
    /// </summary>
    public const int VIP_SWEEP_ICON = 10744;
    public const int VIP_RIVAL_ICON = 10745;
    public const int VIP_GM_LV_API = 4002;
    public const int VIP_NORMAL_LV_API = 4003;
    /// <summary>
    /// Side in pixels of one square icon cell in the atlases GetIconUV addresses.
    /// </summary>
    private const int ICON_SIZE = 96;

    /// <summary>
    /// Highest VIP level in the loaded data. Levels run from 0 to this value inclusive, so each
    /// per-level list gets this value plus one entries. It stays 0 until ParseLocalData runs.
    /// </summary>
    public static int m_VIPMaxLevel;
    // from level up data
    public static SafeList<int> costArray;
    /// <summary>
    /// Running total of costArray up to each level, except that the top level repeats the total of
    /// the level below instead of adding its own cost (see ParseLocalData).
    /// </summary>
    public static SafeList<int> costArrayAccumulated;
    // from bonus data
    public static List<bool>[] bonusExistTable;
    /// <summary>
    /// Each of these holds one bonus-table column, indexed by VIP level. They are read from columns
    /// 1 to 24 in the order declared here, and the three float columns are parsed with the
    /// invariant culture.
    /// </summary>
    public static SafeList<int> requirePVELv;
    public static SafeList<int> drawWeaponCost;
    public static SafeList<int> drawWeaponTimes;
    public static SafeList<int> shopWithRMB_0;
    public static SafeList<int> shopWithRMB_1;
    public static SafeList<int> shopWithRMB_2;
    public static SafeList<int> quickCompleteRestRaid;
    public static SafeList<int> quickCompleteEliteRaid;
    public static SafeList<int> quickCompleteEquipLotto;
    public static SafeList<int> quickCompleteGoldLotto;
    public static SafeList<int> buyGold;
    public static SafeList<int> buyExp;
    public static SafeList<int> vitaminsLimit;
    public static SafeList<int> useVitaminsLimit;
    public static SafeList<float> critRate;
    public static SafeList<float> critMultiRate;
    public static SafeList<float> healBonus;
    public static SafeList<int> friendPoint;
    public static SafeList<int> autofightNum;
    public static SafeList<int> sweepTowerNum;
    public static SafeList<int> multiBattleNum;
    public static SafeList<int> harlotChannelNum;
    public static SafeList<int> adsProtectNum;
    public static SafeList<int> weaponSkillLimit;

    #endregion

    // Only load from assets
    public static void ParseLocalData() {
        // Both assets are cast with as, so a missing asset or one that is not a TextAsset gives
        // null, and the first .text read throws NullReferenceException. A null bonus asset fails
        // only after m_VIPMaxLevel has already been set.
        TextAsset levelUpData = AssetBundleData.GetData(VIP_LEVEL_UP_DATA_BUNDLE_NAME) as TextAsset;
        TextAsset bonusData = AssetBundleData.GetData(VIP_BONUS_BUNDLE_NAME) as TextAsset;
        // Rows are split on '\n' only. Row 0 of each table is skipped as a header, and row n+1
        // holds level n.
        string[] levelUpRows = levelUpData.text.Split(new char[1] { '\n' });
        int i;

        // i stops at the first empty row, or at the row count if no row is empty. A trailing
        // newline yields a final empty string that stops it, and any rows after a blank line are
        // ignored.
        for (i = 0; i < levelUpRows.Length; i++) {
            if (levelUpRows[i].Length < 1) {
                break;
            }
        }
        // Rows 1 to i-1 are levels, so the top level is i-2. For example, a header, 16 level rows
        // and a trailing newline give i = 17 and m_VIPMaxLevel = 15.
        m_VIPMaxLevel = i - 2;

        // The bonus table is read at the same row indexes, so it needs at least as many rows as
        // the level-up table; its own length is not checked.
        string[] bonusRows = bonusData.text.Split(new char[1] { '\n' });

        // Sized 16 so that bonus type t is slot t; slot 0 stays null.
        bonusExistTable = new List<bool>[16];
        for (int type = 1; type <= 15; type++) {
            bonusExistTable[type] = new List<bool>();
        }

        // Every list is replaced on each call and sized to the level count.
        costArray = new SafeList<int>(m_VIPMaxLevel + 1);
        costArrayAccumulated = new SafeList<int>(m_VIPMaxLevel + 1);
        requirePVELv = new SafeList<int>(m_VIPMaxLevel + 1);
        drawWeaponCost = new SafeList<int>(m_VIPMaxLevel + 1);
        drawWeaponTimes = new SafeList<int>(m_VIPMaxLevel + 1);
        shopWithRMB_0 = new SafeList<int>(m_VIPMaxLevel + 1);
        shopWithRMB_1 = new SafeList<int>(m_VIPMaxLevel + 1);
        shopWithRMB_2 = new SafeList<int>(m_VIPMaxLevel + 1);
        quickCompleteRestRaid = new SafeList<int>(m_VIPMaxLevel + 1);
        quickCompleteEliteRaid = new SafeList<int>(m_VIPMaxLevel + 1);
        quickCompleteEquipLotto = new SafeList<int>(m_VIPMaxLevel + 1);
        quickCompleteGoldLotto = new SafeList<int>(m_VIPMaxLevel + 1);
        buyGold = new SafeList<int>(m_VIPMaxLevel + 1);
        buyExp = new SafeList<int>(m_VIPMaxLevel + 1);
        vitaminsLimit = new SafeList<int>(m_VIPMaxLevel + 1);
        useVitaminsLimit = new SafeList<int>(m_VIPMaxLevel + 1);
        critRate = new SafeList<float>(m_VIPMaxLevel + 1);
        critMultiRate = new SafeList<float>(m_VIPMaxLevel + 1);
        healBonus = new SafeList<float>(m_VIPMaxLevel + 1);
        friendPoint = new SafeList<int>(m_VIPMaxLevel + 1);
        autofightNum = new SafeList<int>(m_VIPMaxLevel + 1);
        sweepTowerNum = new SafeList<int>(m_VIPMaxLevel + 1);
        multiBattleNum = new SafeList<int>(m_VIPMaxLevel + 1);
        harlotChannelNum = new SafeList<int>(m_VIPMaxLevel + 1);
        adsProtectNum = new SafeList<int>(m_VIPMaxLevel + 1);
        weaponSkillLimit = new SafeList<int>(m_VIPMaxLevel + 1);

        for (int level = 0; level <= m_VIPMaxLevel; level++) {
            // Column 0 of both tables is not read; the level comes from the row position alone.
            string[] levelUpRow = levelUpRows[level + 1].Split(new char[1] { '\t' });
            costArray[level] = int.Parse(levelUpRow[1]);

            // Level 0 starts the total with its own cost, middle levels add theirs, and the top
            // level copies the previous total. For example, costs 10, 20, 30 with a top level of 2
            // give totals 10, 30, 30.
            if (level == 0) {
                costArrayAccumulated[level] = costArray[level];
            } else if (level == m_VIPMaxLevel) {
                costArrayAccumulated[level] = costArrayAccumulated[level - 1];
            } else {
                costArrayAccumulated[level] = costArrayAccumulated[level - 1] + costArray[level];
            }

            // A missing column or a non-numeric cell throws from the array indexing or from Parse,
            // which stops the load partway and leaves the lists partly filled.
            string[] bonusRow = bonusRows[level + 1].Split(new char[1] { '\t' });
            requirePVELv[level] = int.Parse(bonusRow[1]);
            drawWeaponCost[level] = int.Parse(bonusRow[2]);
            drawWeaponTimes[level] = int.Parse(bonusRow[3]);
            shopWithRMB_0[level] = int.Parse(bonusRow[4]);
            shopWithRMB_1[level] = int.Parse(bonusRow[5]);
            shopWithRMB_2[level] = int.Parse(bonusRow[6]);
            quickCompleteRestRaid[level] = int.Parse(bonusRow[7]);
            quickCompleteEliteRaid[level] = int.Parse(bonusRow[8]);
            quickCompleteEquipLotto[level] = int.Parse(bonusRow[9]);
            quickCompleteGoldLotto[level] = int.Parse(bonusRow[10]);
            buyGold[level] = int.Parse(bonusRow[11]);
            buyExp[level] = int.Parse(bonusRow[12]);
            vitaminsLimit[level] = int.Parse(bonusRow[13]);
            useVitaminsLimit[level] = int.Parse(bonusRow[14]);
            // The invariant culture makes '.' the decimal separator whatever the device locale.
            critRate[level] = float.Parse(bonusRow[15], CultureInfo.InvariantCulture);
            critMultiRate[level] = float.Parse(bonusRow[16], CultureInfo.InvariantCulture);
            healBonus[level] = float.Parse(bonusRow[17], CultureInfo.InvariantCulture);
            friendPoint[level] = int.Parse(bonusRow[18]);
            autofightNum[level] = int.Parse(bonusRow[19]);
            sweepTowerNum[level] = int.Parse(bonusRow[20]);
            multiBattleNum[level] = int.Parse(bonusRow[21]);
            harlotChannelNum[level] = int.Parse(bonusRow[22]);
            adsProtectNum[level] = int.Parse(bonusRow[23]);
            weaponSkillLimit[level] = int.Parse(bonusRow[24]);

            // Flags are appended in level order, so bonusExistTable[type][level] tells whether
            // that level has the bonus. Each flag is true when its column is positive.
            bonusExistTable[1].Add(requirePVELv[level] > 0);
            bonusExistTable[2].Add(drawWeaponCost[level] > 0);
            bonusExistTable[3].Add(drawWeaponTimes[level] > 0);
            bonusExistTable[4].Add(shopWithRMB_0[level] > 0);
            // Type 5 takes shopWithRMB_2, the column GetFormatBonusDes reads for that type;
            // shopWithRMB_1 has no flag.
            bonusExistTable[5].Add(shopWithRMB_2[level] > 0);
            // Type 6 is set if any of the four columns GetFormatBonusDes tests for that type is
            // positive.
            bonusExistTable[6].Add(quickCompleteRestRaid[level] > 0
                                   || quickCompleteEliteRaid[level] > 0
                                   || quickCompleteEquipLotto[level] > 0
                                   || buyGold[level] > 0);
            bonusExistTable[7].Add(quickCompleteGoldLotto[level] > 0);
            bonusExistTable[8].Add(buyExp[level] > 0);
            bonusExistTable[9].Add(vitaminsLimit[level] > 0);
            bonusExistTable[10].Add(useVitaminsLimit[level] > 0);
            // Type 11 combines the three float columns that this type's description draws on.
            bonusExistTable[11].Add(critRate[level] > 0f
                                    || critMultiRate[level] > 0f
                                    || healBonus[level] > 0f);
            // autofightNum, sweepTowerNum and harlotChannelNum get no flag.
            bonusExistTable[12].Add(friendPoint[level] > 0);
            bonusExistTable[13].Add(multiBattleNum[level] > 0);
            bonusExistTable[14].Add(adsProtectNum[level] > 0);
            bonusExistTable[15].Add(weaponSkillLimit[level] > 0);
        }
    }

    // uv rect of an icon inside an atlas of ICON_SIZE cells
    public static Vector2[] GetIconUV(int iconIndex, int textureWidth, int textureHeight) {
        Vector2[] uv = new Vector2[4];

        // Icon indexes are 1-based, and zero or a negative index is treated as 1.
        if (iconIndex <= 0) {
            iconIndex = 1;
        }
        // Cells fill rows left to right from the top. A texture narrower than ICON_SIZE gives 0
        // here, and the modulo below then throws DivideByZeroException.
        int iconsPerRow = textureWidth / ICON_SIZE;
        int column = (iconIndex - 1) % iconsPerRow;
        int row = (iconIndex - 1) / iconsPerRow;
        float cellWidth = (float)ICON_SIZE / textureWidth;
        float cellHeight = (float)ICON_SIZE / textureHeight;

        // V runs upward, so row r spans from 1-(r+1)*cellHeight to 1-r*cellHeight. The corners
        // come out bottom-left, top-right, bottom-right, top-left. A 512x512 texture holds 5 icons
        // a row, so icon 7 is column 1, row 1, with cells 0.1875 wide; uv[0] = (0.1875, 0.625) and
        // uv[1] = (0.375, 0.8125).
        uv[0] = new Vector2(column * cellWidth, 1f - (row + 1) * cellHeight);
        uv[1] = new Vector2((column + 1) * cellWidth, 1f - row * cellHeight);
        uv[2] = new Vector2((column + 1) * cellWidth, 1f - (row + 1) * cellHeight);
        uv[3] = new Vector2(column * cellWidth, 1f - row * cellHeight);
        return uv;
    }

    /// <summary>
    /// Type 5 returns that level's autofightNum. Every other type returns its entry in
    /// BONUS_VALUE_TYPE_2_COIN_ORDER and ignores vipLevel.
    /// </summary>
    public static int GetBonusOrder(int bonusType, int vipLevel) {
        if (bonusType == VIP_ICON_MUB_INVADE_STATE) {
            return autofightNum[vipLevel];
        }
        return BONUS_VALUE_TYPE_2_COIN_ORDER[bonusType];
    }

    public static int GetSweepTowerNum(int vipLevel) {
        return sweepTowerNum[vipLevel];
    }

    /// <summary>
    /// Returns the lowest level from 1 up whose quickCompleteGoldLotto value is exactly 1. Level 0
    /// is not checked, and if no level matches, the loop runs out and returns m_VIPMaxLevel + 1 (16
    /// when the top level is 15).
    /// </summary>
    public static int GetQuickCompleteGoldLottoLevel() {
        int level;

        for (level = 1; level <= m_VIPMaxLevel; level++) {
            if (quickCompleteGoldLotto[level] == 1) {
                break;
            }
        }
        return level;
    }

    // for get bonus description
    public static string GetFormatBonusDes(int itemType, int vipLevel) {
        // The template comes from the type's localization id. Most cases below then replace every
        // literal "#1" in it with the level's value from one column; a template without "#1" is
        // left as it is.
        string strToBeFormat = LocalizationGeneralLogicData.GetText(VIPGeneralLogicData.BONUS_VALUE_TYPE_2_LOCALIZATION_ID[(int)itemType]);
        Regex reg = new Regex("#1");

        switch (itemType) {
            case (int)VIPGeneralLogicData.VIP_ICON_NORMAL_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    // Type 1 inserts the VIP level number itself rather than a column value.
                    strToBeFormat = reg.Replace(strToBeFormat, "" + vipLevel);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_SWEEP_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + VIPGeneralLogicData.drawWeaponCost[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_RIVAL_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + VIPGeneralLogicData.drawWeaponTimes[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_ALCHEMY_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + VIPGeneralLogicData.shopWithRMB_0[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_INVADE_STATE:
                // A gift id of 0 leaves the template unchanged, "#1" included. The two ids named
                // above get fixed names, and any other id is used to create an equipment meta only
                // to look up its name id.
                int iconId = (int)VIPGeneralLogicData.shopWithRMB_2[(int)vipLevel];
                string weaponName = "";

                if (iconId != 0) {
                    //handle #1
                    if (reg.IsMatch(strToBeFormat)) {
                        if (iconId == VIP_GM_LV_API) {
                            weaponName = LocalizationGeneralLogicData.GetText(VIP_SWEEP_ICON);
                        } else if (iconId == VIP_NORMAL_LV_API) {
                            weaponName = LocalizationGeneralLogicData.GetText(VIP_RIVAL_ICON);
                        } else {
                            EquipmentMetaBase equipMeta = EquipmentMetaBase.Create(iconId, 1, 0, null, null, 0, 0, null, 0, 0, 0);
                            weaponName = LocalizationGeneralLogicData.GetText(equipMeta.GetNameId());
                        }
                        strToBeFormat = reg.Replace(strToBeFormat, "" + weaponName);
                    }
                }
                break;
            // The priority runs buyGold, quickCompleteEquipLotto, quickCompleteEliteRaid, then
            // quickCompleteRestRaid, and the first positive one picks the whole text. If none is
            // positive, the text becomes empty; either way the type's own template is discarded.
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_BOX_STATE:
                int maskId = 0;

                if (buyGold[(int)vipLevel] > 0) {
                    maskId = IL_HAS_3_DUNGEON;
                } else if (quickCompleteEquipLotto[(int)vipLevel] > 0) {
                    maskId = IL_HAS_2_DUNGEON;
                } else if (quickCompleteEliteRaid[(int)vipLevel] > 0) {
                    maskId = IL_HAS_1_DUNGEON;
                } else if (quickCompleteRestRaid[(int)vipLevel] > 0) {
                    maskId = IL_NONE;
                }
                strToBeFormat = (maskId > 0) ? LocalizationGeneralLogicData.GetText(maskId) : "";
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_REFRESH_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + buyExp[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_SP_STATE:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + vitaminsLimit[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_OPEN_STAIR:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + useVitaminsLimit[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_BUY_CYCLE_TIMES:
                //handle #2 #3
                Regex reg2 = new Regex("#2");
                Regex reg3 = new Regex("#3");

                // Type 11 replaces its own template whenever a float is positive, choosing by
                // healBonus first, then critMultiRate, then critRate. With all three at zero, the
                // original template is kept unfilled. The floats are turned into text with the
                // current culture's number format.
                if (healBonus[(int)vipLevel] > 0) {
                    strToBeFormat = LocalizationGeneralLogicData.GetText(IL_HEAL_RECEIVED_BONOUS);
                    if (reg.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg.Replace(strToBeFormat, "" + critRate[(int)vipLevel]);
                    }
                    if (reg2.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg2.Replace(strToBeFormat, "" + critMultiRate[(int)vipLevel]);
                    }
                    if (reg3.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg3.Replace(strToBeFormat, "" + healBonus[(int)vipLevel]);
                    }
                } else if (critMultiRate[(int)vipLevel] > 0) {
                    strToBeFormat = LocalizationGeneralLogicData.GetText(IL_HEAL_BONUS);
                    if (reg.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg.Replace(strToBeFormat, "" + critRate[(int)vipLevel]);
                    }
                    if (reg2.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg2.Replace(strToBeFormat, "" + critMultiRate[(int)vipLevel]);
                    }
                } else if (critRate[(int)vipLevel] > 0) {
                    strToBeFormat = LocalizationGeneralLogicData.GetText(IL_CRIT_RATING);
                    if (reg.IsMatch(strToBeFormat)) {
                        strToBeFormat = reg.Replace(strToBeFormat, "" + critRate[(int)vipLevel]);
                    }
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_GOD_NESS:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + friendPoint[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_HEAL:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + multiBattleNum[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_MUB_HEAL_RECEIVED:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + adsProtectNum[(int)vipLevel]);
                }
                break;
            case (int)VIPGeneralLogicData.VIP_ICON_CRIT_RATING:
                //handle #1
                if (reg.IsMatch(strToBeFormat)) {
                    strToBeFormat = reg.Replace(strToBeFormat, "" + weaponSkillLimit[(int)vipLevel]);
                }
                break;
        }
        // Every result, including the empty text from type 6 and type 0, which no case matches,
        // gets the same "#!ALB(24)" prefix and goes through StringWithFormat.
        strToBeFormat = LocalizationGeneralLogicData.StringWithFormat("#!ALB(24)" + strToBeFormat);
        return strToBeFormat;
    }

        // The names callers use for the members above.
        public static int GetBonusValueConfig(int bonusType, int vipLevel) { return GetBonusOrder(bonusType, vipLevel); }
        public static string GetBonusContent(int itemType, int vipLevel) { return GetFormatBonusDes(itemType, vipLevel); }
        /// <summary>
        /// Both properties read m_VIPMaxLevel, the loaded top level, not the constant MAX_LEVEL.
        /// </summary>
        public static int INT_MAX_VIP_LEVEL { get { return m_VIPMaxLevel; } }
        public static int MAX_VIP_LEVEL { get { return m_VIPMaxLevel; } }
        public static Vector2[] GetMeshUV(int iconIndex, int textureWidth, int textureHeight) { return GetIconUV(iconIndex, textureWidth, textureHeight); }
        // The bonus table's columns by VIP level, under the names callers use: the xBuy total a
        // level needs, whether a level has each bonus type, the friend points, the stamina buys
        // (the strength power), the vitamins used (the malmute power), the gold lottos (the jar
        // reset power), the tower sweeps (the auto sweep power) and the three power-up ratios.
        public static SafeList<int> RequiredNumForVIPLevelDict { get { return costArrayAccumulated; } }
        /// <summary>
        /// Returns the array itself, so a later ParseLocalData replaces the field while callers
        /// holding the old array keep the old flags.
        /// </summary>
        public static List<bool>[] IfHasPowerDict { get { return bonusExistTable; } }
        public static SafeList<int> VIP_FRIEND_POINTS { get { return friendPoint; } }
        public static SafeList<int> EnergyToadyBuyingTimeDict { get { return vitaminsLimit; } }
        public static SafeList<int> TgcMaxInventoryDict { get { return useVitaminsLimit; } }
        public static SafeList<int> ResourceProductionCD { get { return quickCompleteGoldLotto; } }
        public static SafeList<int> ShadowRealmMaxinventoryDict { get { return sweepTowerNum; } }
        public static SafeList<float> ExpRatioLow { get { return critRate; } }
        public static SafeList<float> ExpRatioMid { get { return critMultiRate; } }
        public static SafeList<float> ExpRatioHigh { get { return healBonus; } }
        // The level's gift (bonus type 5): the equipment id its description names, and the count
        // from the column beside it.
        public static SafeList<int> VIPGiftAwardID { get { return shopWithRMB_2; } }
        public static SafeList<int> VIPGiftChipCount { get { return shopWithRMB_1; } }
}
}
