/*
 * Builds the NPC tables that every NPC type shares. Each level-indexed table comes from Levels or
 * LevelsInt and holds one value repeated LevelCount times. Every lookup method except GetNPCPath
 * returns a fixed value, whatever arguments it gets. GetNPCPath builds a prefab path from the NPC
 * type number. All members are static and are set up once, when the class is first used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Tables shared by all NPC types: prefab paths, per-level factors and status lists. The
    /// level-indexed tables hold one value for every level.
    /// </summary>
    public static class NPCData
    {
        /// <summary>Entries per level-indexed table.</summary>
        public const int LevelCount = 100;

        /// <summary>A level-indexed table with the same value at every level.</summary>
        public static float[] Levels(float value)
        {
            // Each call allocates a new array, so no two tables share storage. Valid indexes run
            // from 0 to 99, and any index outside that range throws IndexOutOfRangeException. For
            // example, Levels(1f) gives 100 entries that are all 1.
            float[] table = new float[LevelCount];
            for (int i = 0; i < table.Length; i++)
                table[i] = value;
            return table;
        }

        /// <summary>
        /// This is the int form of Levels. LevelsInt(3) gives 100 entries that are all 3.
        /// </summary>
        public static int[] LevelsInt(int value)
        {
            int[] table = new int[LevelCount];
            for (int i = 0; i < table.Length; i++)
                table[i] = value;
            return table;
        }

        /// <summary>
        /// apcv returns Vector3.zero for every p0.
        /// </summary>
        public static Vector3 apcv(int p0) => Vector3.zero;
        /// <summary>
        /// The readonly modifier fixes only the array reference. Any caller can still overwrite an
        /// entry, and that write is then seen by every reader of the table.
        /// </summary>
        public static readonly float[] AtkFactors = NPCData.Levels(1f);
        public static readonly float[] attackDamageMultipliers = NPCData.Levels(1f);
        // The special env gas NPC ids the level designs list, after a head entry that is skipped;
        // none are known, so only the head stands.
        public static readonly int[] bxa = { 0 };
        /// <summary>
        /// bxh starts as an empty list. It is not readonly, so code can replace it as well as add
        /// to it.
        /// </summary>
        public static List<int> bxh = new List<int>();
        public static readonly float[] bxj = NPCData.Levels(1f);
        public static readonly float[] bxk = NPCData.Levels(1f);
        public static readonly float[] bxl = NPCData.Levels(1f);
        /// <summary>
        /// The Color fields are mutable statics that start as Color.white, which is (1, 1, 1, 1).
        /// </summary>
        public static Color cae = Color.white;
        /// <summary>
        /// calcTnoSealAttackRate returns 10 for every input, and cao returns 1 for every string.
        /// </summary>
        public static float calcTnoSealAttackRate(int p0, float p1) => 10f;
        public static int cao(string p0) => 1;
        public static float cap(int p0, int p1) => 1f;
        public static float cbf(int p0, int p1) => 1f;
        public static float cbl(int p0, int p1) => 1f;
        public static readonly float[] cooldownTimes = NPCData.Levels(1f);
        public static float Create(int p0) => 1f;
        public static readonly float[] DISTANCE_STATUS_LIST = NPCData.Levels(1f);
        public static Color FREEZE_FLASH_COLOR = Color.white;
        public static float GetAddV(int p0, int p1) => 1f;
        /// <summary>
        /// GetAggrCenter and GetAggrRange both return Vector2.zero for any level.
        /// </summary>
        public static Vector2 GetAggrCenter(float m_level) => Vector2.zero;
        public static Vector2 GetAggrRange(float m_level) => Vector2.zero;
        /// <summary>
        /// GetDamageCoefficient, getDamageFactor and GetDamageRate each return 10, while the
        /// lookups around them return 1.
        /// </summary>
        public static float GetDamageCoefficient(int p0, int p1) => 10f;
        public static float getDamageFactor(int p0, float p1) => 10f;
        public static float GetDamageRate(int p0, int p1) => 10f;
        public static Vector3 GetDeadEyeOffset(float p0) => Vector3.zero;
        public static float getEnemyRuntimeDefCoefficent(int p0, float p1) => 1f;
        public static float GetFightDropBodyMaterial(int p0, float p1) => 1f;
        public static float GetForceRate(int p0, int p1) => 1f;
        public static float GetFreezeRate(int p0, int p1) => 1f;
        public static float GetHitScale(int p0, int p1) => 1f;
        /// <summary>
        /// GetLevelFactor returns the int 1. If a caller multiplies by it, the product keeps the
        /// other operand's value.
        /// </summary>
        public static int GetLevelFactor(int p0, float p1) => 1;
        public static float GetMixingData(int p0, float p1) => 1f;
        public static float getNPCDizzyScale(int p0, float p1) => 1f;
        public static string GetNPCVariantPath(int p0, int p1) => "";
        public static float getSoulRingLvCoeff(int p0, int p1) => 1f;
        public static readonly float[] hardLevelRate = NPCData.Levels(1f);
        public static Color HighlightColor = Color.white;
        public static readonly float[] HpFactors = NPCData.Levels(1f);
        public static readonly float[] kLevelHp = NPCData.Levels(1f);
        public static readonly float[] kLevelShieldYDelta = NPCData.Levels(1f);
        public static readonly float[] kLevelStepDistance = NPCData.Levels(1f);
        public static readonly float[] LevelMultiplier = NPCData.Levels(1f);
        public static readonly float[] LevelScales = NPCData.Levels(1f);
        public static readonly float[] MonsterAttack = NPCData.Levels(1f);
        public static readonly float[] MonsterHp = NPCData.Levels(1f);
        public static readonly float[] MonsterWaveExp = NPCData.Levels(1f);
        public static Color NPC430_BORN_ORIGINAL_COLOR = Color.white;
        public static readonly float[] npcLevelDatas = NPCData.Levels(1f);
        public static readonly float[] proficiencyIncSpeeds = NPCData.Levels(1f);
        public static readonly float[] SECONDARY_STATUS_LIST = NPCData.Levels(1f);
        public static readonly float[] STATUS_LIST = NPCData.Levels(1f);

        /// <summary>The prefab of an NPC type.</summary>
        public static string GetNPCPath(int npcType) => "Prefab/NPC/" + npcType;
    }
}
