/*
 * Loads per-item weapon AI settings from a tab-separated text asset into a dictionary keyed by
 * item id, with one WeaponAIData per row that has a positive id. ParseLocalData must run before
 * GetData, which returns the stored entry or null for an unknown id. The text in column 6 is
 * mapped to 1, 2 or 3, and the flag in column 7 is true only for 1.
 */
namespace QuavaVan {

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class WeaponAIData {
    public int itemID;
    public float urgencyLowerLimit;
    public float urgencyUpperLimit;
    public float urgencySenseRange;
    public float hateSenseRange;
    public float enemySenseRange;
    public int setType;
    public bool isWeaponGet;
    // The aiming values WeaponAIStrategy takes from an entry.
    public float maxRecognisitionDistance;
    public float minRecognisitionDistance;
    public float maxAimableHeightDis;
    public float fireDelayTime;
    public float loopInterval;
    public int weaponType;
    public bool croucheAim;
}

public class WeaponAIGeneralLogicData {
    public const string WEAPON_AI_BUNDLE_NAME = "Data/WeaponAIData";
    /// <summary>
    /// Null until ParseLocalData runs; each call replaces it with a new dictionary.
    /// </summary>
    public static Dictionary<int, WeaponAIData> dataTable;

    // Only load from assets
    public static void ParseLocalData() {
        TextAsset data = AssetBundleData.GetData(WEAPON_AI_BUNDLE_NAME) as TextAsset;
        string[] rowArray = data.text.Split(new char[1] { '\n' });
        int i;

        for (i = 0; i < rowArray.Length; i++) {
            if (rowArray[i].Length < 1) {
                break;
            }
        }
        // Row 0 is a header, and data rows run up to the row before the first empty one.
        int loadRowCount = i - 1;

        dataTable = new Dictionary<int, WeaponAIData>();
        for (i = 1; i <= loadRowCount; i++) {
            string[] row = rowArray[i].Split(new char[1] { '\t' });

            int itemId = int.Parse(row[0]);
            // Rows with an id of 0 or below are skipped, and a repeated id makes Add throw
            // ArgumentException.
            if (itemId > 0) {
                WeaponAIData newData = new WeaponAIData();
                newData.itemID = itemId;
                newData.urgencyLowerLimit = float.Parse(row[1], CultureInfo.InvariantCulture);
                newData.urgencyUpperLimit = float.Parse(row[2], CultureInfo.InvariantCulture);
                newData.urgencySenseRange = float.Parse(row[3], CultureInfo.InvariantCulture);
                newData.hateSenseRange = float.Parse(row[4], CultureInfo.InvariantCulture);
                newData.enemySenseRange = float.Parse(row[5], CultureInfo.InvariantCulture);
                // Unrecognised type text throws here, which ends the load with dataTable holding
                // only the rows before it.
                newData.setType = StringToEnum(row[6]);
                newData.isWeaponGet = int2bool(int.Parse(row[7]));
                dataTable.Add(itemId, newData);
            }
        }
    }

    public static WeaponAIData GetData(int itemId) {
        // Before ParseLocalData runs, dataTable is null and this throws NullReferenceException.
        if (dataTable.ContainsKey(itemId)) {
            return dataTable[itemId];
        } else {
            return null;
        }
    }

    public static void DebugPrint(WeaponAIData weaponAiData) {
        // Logs only the id and the five float ranges; setType and isWeaponGet are left out.
        SuperDebug.Log(SDLogTag.WEAPON_DEBUG, weaponAiData.itemID + " "
                       + weaponAiData.urgencyLowerLimit + " "
                       + weaponAiData.urgencyUpperLimit + " "
                       + weaponAiData.urgencySenseRange + " "
                       + weaponAiData.hateSenseRange + " "
                       + weaponAiData.enemySenseRange);
    }

    /// <summary>
    /// Matches exactly and case-sensitively: "dps" gives 1, "control" 2 and "medic" 3, and anything
    /// else throws.
    /// </summary>
    private static int StringToEnum(string strType) {
        switch (strType) {
            case "dps":
                return 1;
            case "control":
                return 2;
            case "medic":
                return 3;
        }
        throw new MoleExceptions.InvalidStateException();
    }

    private static bool int2bool(int val) {
        return val == 1;
    }
}
}
