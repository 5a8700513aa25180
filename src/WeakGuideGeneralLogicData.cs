/*
 * Loads the weak guide table from a tab-separated text asset into parallel static arrays, one per
 * column, indexed by row. ParseLocalData must run before any array is read. It sizes every array
 * to TOTAL_NUM + 1, so data row n sits at index n and index 0 stays at its default. Three optional
 * groups (A, B, C) are filled only when their flag column is 1. The properties at the end return
 * the same arrays under the names other code uses.
 */
namespace QuavaVan {

using UnityEngine;
using System.Globalization;

public class WeakGuideGeneralLogicData {
    /// <summary>
    /// Count of data rows: the rows after the header, up to the first empty one.
    /// </summary>
    static public int TOTAL_NUM;

    /// <summary>
    /// Each array is 1-based. Index 0, and every row with fewer than 16 columns, keep the defaults
    /// 0, null or false.
    /// </summary>
    static public int[] ORDER_ID;
    static public int[] LOCAL_ID;
    static public int[] GROUP_ID;
    static public int[] TARGET_TYPE_ID;
    static public string[] TARGET_PARAM;
    static public int[] DETAIL_TYPE_ID;
    static public string[] DETAIL_PARAM_0;
    static public bool[] IS_HAVE_A;
    static public string[] DETAIL_PARAM_A;
    static public bool[] IS_HAVE_B;
    static public string[] DETAIL_PARAM_B;
    static public float[] DETAIL_TIME_B;
    static public bool[] IS_HAVE_C;
    static public float[] DETAIL_RATIO_C;
    static public float[] DETAIL_WIDTH_C;
    static public string[] DETAIL_DIRECTION_C;

    public const string WEAK_BUNDLE_NAME = "Data/WeakGuideData";

    // Only load from assets
    static public void ParseLocalData() {
        // A missing asset gives null from the as cast, and .text then throws
        // NullReferenceException before any array is replaced.
        TextAsset data = AssetBundleData.GetData(WEAK_BUNDLE_NAME) as TextAsset;
        string[] rowArray = data.text.Split(new char[1] { '\n' });
        int i;

        for (i = 0; i < rowArray.Length; i++) {
            if (rowArray[i].Length < 1) {
                break;
            }
        }
        // Row 0 is a header, so rows 1 to i-1 are data. For example, a header, 5 rows and a
        // trailing newline stop the scan at i = 6, giving 5.
        int loadRowCount = i - 1;
        TOTAL_NUM = loadRowCount;

        ORDER_ID = new int[TOTAL_NUM + 1];
        LOCAL_ID = new int[TOTAL_NUM + 1];
        GROUP_ID = new int[TOTAL_NUM + 1];
        TARGET_TYPE_ID = new int[TOTAL_NUM + 1];
        TARGET_PARAM = new string[TOTAL_NUM + 1];
        DETAIL_TYPE_ID = new int[TOTAL_NUM + 1];
        DETAIL_PARAM_0 = new string[TOTAL_NUM + 1];

        IS_HAVE_A = new bool[TOTAL_NUM + 1];
        DETAIL_PARAM_A = new string[TOTAL_NUM + 1];
        IS_HAVE_B = new bool[TOTAL_NUM + 1];
        DETAIL_PARAM_B = new string[TOTAL_NUM + 1];
        DETAIL_TIME_B = new float[TOTAL_NUM + 1];
        IS_HAVE_C = new bool[TOTAL_NUM + 1];
        DETAIL_RATIO_C = new float[TOTAL_NUM + 1];
        DETAIL_WIDTH_C = new float[TOTAL_NUM + 1];
        DETAIL_DIRECTION_C = new string[TOTAL_NUM + 1];

        for (i = 1; i <= TOTAL_NUM; i++) {
            string[] row = rowArray[i].Split(new char[1] { '\t' });

            // Short rows are skipped without an error, but a non-numeric cell in an int or float
            // column still throws from Parse.
            if (row.Length >= 16) {
                ORDER_ID[i] = int.Parse(row[0]);
                LOCAL_ID[i] = int.Parse(row[1]);
                GROUP_ID[i] = int.Parse(row[2]);
                TARGET_TYPE_ID[i] = int.Parse(row[3]);
                TARGET_PARAM[i] = row[4];
                DETAIL_TYPE_ID[i] = int.Parse(row[5]);
                DETAIL_PARAM_0[i] = row[6];
                // Only the exact value 1 sets a flag. A group's cells are read only when its flag
                // is set, so a cleared group leaves null strings and 0 floats whatever its cells
                // hold.
                IS_HAVE_A[i] = int.Parse(row[7]) == 1;

                if (IS_HAVE_A[i]) {
                    DETAIL_PARAM_A[i] = row[8];
                }

                IS_HAVE_B[i] = int.Parse(row[9]) == 1;
                if (IS_HAVE_B[i]) {
                    DETAIL_PARAM_B[i] = row[10];
                    DETAIL_TIME_B[i] = float.Parse(row[11], CultureInfo.InvariantCulture);
                }

                IS_HAVE_C[i] = int.Parse(row[12]) == 1;
                if (IS_HAVE_C[i]) {
                    DETAIL_RATIO_C[i] = float.Parse(row[13], CultureInfo.InvariantCulture);
                    DETAIL_WIDTH_C[i] = float.Parse(row[14], CultureInfo.InvariantCulture);
                    DETAIL_DIRECTION_C[i] = row[15];
                }
            }
        }
    }

        // The names callers use for the members above.
    /// <summary>Each guide's flag bit in the server's flag blocks: its local id.</summary>
    static public int[] intFlagsBit { get { return LOCAL_ID; } }
    // The weak guide manager's names for the columns: same-typed columns in their order, and the
    // three optional groups by their shape (A a name: the shine; B a name and a number: the arrow
    // and its rotation; C two numbers and a text: the text's position and the text).
    static public int[] WEAK_GUIDE_CHAIN_TASK_INDEX { get { return ORDER_ID; } }
    /// <summary>
    /// intFlagsBit and this property return the same LOCAL_ID array. These properties return the
    /// arrays themselves, so a write through any name sharing a column shows through all of them.
    /// </summary>
    static public int[] WEAK_GUIDE_PLAYER_MIN_LEVEL { get { return LOCAL_ID; } }
    static public int[] WEAK_GUIDE_PLAYER_MAX_LEVEL { get { return GROUP_ID; } }
    static public string[] WEAK_GUIDE_TARGET_OBJECT_TAG { get { return TARGET_PARAM; } }
    static public int[] WEAK_GUIDE_COMPLETE_CONDITION { get { return TARGET_TYPE_ID; } }
    static public int[] WEAK_GUIDE_REQUIREMENT { get { return DETAIL_TYPE_ID; } }
    static public bool[] weakGuideNeedShine { get { return IS_HAVE_A; } }
    static public string[] weakGuideShownShineExtraInfo { get { return DETAIL_PARAM_A; } }
    static public bool[] weakGuideNeedArrow { get { return IS_HAVE_B; } }
    static public string[] weakGuideShownArrowExtraInfo { get { return DETAIL_PARAM_B; } }
    static public float[] weakGuideArrowExtraInfo { get { return DETAIL_TIME_B; } }
    static public bool[] weakGuideNeedText { get { return IS_HAVE_C; } }
    static public float[] weakGuideTextPositionXInPixel { get { return DETAIL_RATIO_C; } }
    static public float[] weakGuideTextPositionYInPixel { get { return DETAIL_WIDTH_C; } }
    static public string[] weakGuideShownTextExtraInfo { get { return DETAIL_DIRECTION_C; } }
}
}
