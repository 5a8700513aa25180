/*
 * Holds tuning data for one stage of an NPC in two forms: constants and hit-box arrays fixed in
 * code, and per-level tables that Init fills from a JSON node. Each getter passes a level to
 * GetLevelIndex, which picks a row by scanning the BOSS_LEVEL_HARDLEVEL thresholds, and then
 * returns that row from one table. All tables therefore share one row order. Every member is
 * static, so the data is shared by all callers. Init must run before any getter, and calling it
 * again replaces every table.
 */
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// There is no instance state here: every member is const or static, and nothing in the class
    /// creates an instance of it.
    /// </summary>
    public class NPC_460_Stage0_Data
    {
        /// <summary>
        /// The attack constants come in VALUE and TIMES_LIMIT pairs numbered 1 to 9, with the
        /// second pair suffixed 2A, the same numbering as the HIT_BOX_LIST groups below. Because
        /// they are const, the compiler copies their values into calling code, so callers in other
        /// assemblies only see a changed value after they are rebuilt.
        /// </summary>
        public const float CAOS_ATTACK_VALUE_LIST_1 = 0.1f;

        /// <summary>
        /// Every TIMES_LIMIT in this stage is 38; NPC_460_Stage1_Data uses 50 for the same slots.
        /// </summary>
        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_1 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_2A = 0.125f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_2A = 38;

        public const float CAOS_ATTACK_VALUE_LIST_3 = 1f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_3 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_4 = 99999f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_4 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_5 = 2.95f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_5 = 38;

        /// <summary>
        /// Slots 6 and 9 both hold 1.3 here, but they are separate constants, so changing one
        /// leaves the other as it is.
        /// </summary>
        public const float CAOS_ATTACK_VALUE_LIST_6 = 1.3f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_6 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_7 = 4f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_7 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_8 = 6f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_8 = 38;

        public const float CAOS_ATTACK_VALUE_LIST_9 = 1.3f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_9 = 38;

        /// <summary>
        /// Each hit-box list stores rectangles as runs of four corners in the order (minX, minY),
        /// (maxX, maxY), (maxX, minY), (minX, maxY). Box k therefore occupies elements 4k to 4k+3,
        /// and the box count is Length / 4. This single box is 0.9873 - 0.8916 = 0.0957 wide and
        /// 0.4160 - 0.2354 = 0.1807 high. Every box in this stage has that size, and all
        /// coordinates lie between 0 and 1.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_1 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.89160156f, 0.23535156f), new UnityEngine.Vector2(0.9873047f, 0.41601562f), new UnityEngine.Vector2(0.9873047f, 0.23535156f), new UnityEngine.Vector2(0.89160156f, 0.41601562f)
        };

        /// <summary>
        /// new float[1] yields a single delay of 0, one entry for the single box above.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_1 = new float[1];

        /// <summary>
        /// Likewise this holds one index, 0. The readonly modifier only stops the field from being
        /// reassigned; the array elements can still be written, and every reader shares the same
        /// array.
        /// </summary>
        public static readonly int[] HIT_BOX_IDX_LIST_1 = new int[1];

        /// <summary>
        /// Two boxes (8 corners). The second box, from (0.7949, 0.2334) to (0.8906, 0.4141),
        /// appears again in every later non-empty list of this stage.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_2 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Delay lists hold one entry per box in box order, starting at 0 and ascending; here box 0
        /// is at 0 and box 1 at 0.1.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_2 = new float[] { 0f, 0.1f };

        /// <summary>
        /// The index lists count up from 0 beside the delays.
        /// </summary>
        public static readonly int[] HIT_BOX_IDX_LIST_2 = new int[] { 0, 1 };

        /// <summary>
        /// Four boxes; the second and fourth are the same rectangle, so that area is listed again
        /// at a later delay.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_3 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.6455078f, 0.0234375f), new UnityEngine.Vector2(0.74121094f, 0.20410156f), new UnityEngine.Vector2(0.74121094f, 0.0234375f), new UnityEngine.Vector2(0.6455078f, 0.20410156f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Pairs delays 0, 0.85, 0.9 and 0.975 with boxes 0 to 3; the 0.85 gap after the first box
        /// is the largest in this list.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_3 = new float[] { 0f, 0.85f, 0.9f, 0.975f };

        public static readonly int[] HIT_BOX_IDX_LIST_3 = new int[] { 0, 1, 2, 3 };

        /// <summary>
        /// List 4 holds no corners, so its box count is 0, while its delay and index arrays each
        /// still hold a single zero.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_4 = new UnityEngine.Vector2[0];

        public static readonly float[] HIT_BOX_DELAY_LIST_4 = new float[1];

        public static readonly int[] HIT_BOX_IDX_LIST_4 = new int[1];

        /// <summary>
        /// Six boxes (24 corners). Boxes 0, 2 and 5 are the same rectangle, and boxes 1 and 4 are
        /// the same rectangle.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_5 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.5488281f, 0.018554688f), new UnityEngine.Vector2(0.64453125f, 0.19921875f), new UnityEngine.Vector2(0.64453125f, 0.018554688f), new UnityEngine.Vector2(0.5488281f, 0.19921875f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Six delays for six boxes. The first four all fall below 1, and the last two, 2.85 and
        /// 2.925, come well after them.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_5 = new float[] { 0f, 0.8f, 0.875f, 0.9f, 2.85f, 2.925f };

        public static readonly int[] HIT_BOX_IDX_LIST_5 = new int[] { 0, 1, 2, 3, 4, 5 };

        /// <summary>
        /// Four boxes. Box 1, starting at x 0.4087, is the leftmost rectangle in any list of this
        /// stage.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_6 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.4086914f, 0.00390625f), new UnityEngine.Vector2(0.50439453f, 0.18457031f), new UnityEngine.Vector2(0.50439453f, 0.00390625f), new UnityEngine.Vector2(0.4086914f, 0.18457031f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Boxes 0 and 1 come within 0.05 of each other, then boxes 2 and 3 at 1.2 and 1.275.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_6 = new float[] { 0f, 0.05f, 1.2f, 1.275f };

        public static readonly int[] HIT_BOX_IDX_LIST_6 = new int[] { 0, 1, 2, 3 };

        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_7 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.5488281f, 0.018554688f), new UnityEngine.Vector2(0.64453125f, 0.19921875f), new UnityEngine.Vector2(0.64453125f, 0.018554688f), new UnityEngine.Vector2(0.5488281f, 0.19921875f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Box 1 comes at 2.335, long after box 0, and boxes 2 and 3 follow closely at 3.9 and
        /// 3.975.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_7 = new float[] { 0f, 2.335f, 3.9f, 3.975f };

        public static readonly int[] HIT_BOX_IDX_LIST_7 = new int[] { 0, 1, 2, 3 };

        /// <summary>
        /// Six boxes that alternate among three rectangles in the pattern A, B, C, B, A, B.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_8 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.5488281f, 0.018554688f), new UnityEngine.Vector2(0.64453125f, 0.19921875f), new UnityEngine.Vector2(0.64453125f, 0.018554688f), new UnityEngine.Vector2(0.5488281f, 0.19921875f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        /// <summary>
        /// Box 0 is at 0, boxes 1 and 2 at 0.75 and 0.8, and boxes 3 to 5 from 5.65 to 5.775.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_8 = new float[] { 0f, 0.75f, 0.8f, 5.65f, 5.7f, 5.775f };

        public static readonly int[] HIT_BOX_IDX_LIST_8 = new int[] { 0, 1, 2, 3, 4 };

        /// <summary>
        /// Three boxes, with the first and last being the same rectangle.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_9 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f),
            new UnityEngine.Vector2(0.7421875f, 0.029296875f), new UnityEngine.Vector2(0.8378906f, 0.20996094f), new UnityEngine.Vector2(0.8378906f, 0.029296875f), new UnityEngine.Vector2(0.7421875f, 0.20996094f),
            new UnityEngine.Vector2(0.7949219f, 0.23339844f), new UnityEngine.Vector2(0.890625f, 0.4140625f), new UnityEngine.Vector2(0.890625f, 0.23339844f), new UnityEngine.Vector2(0.7949219f, 0.4140625f)
        };

        public static readonly float[] HIT_BOX_DELAY_LIST_9 = new float[] { 0f, 1.2f, 1.275f };

        public static readonly int[] HIT_BOX_IDX_LIST_9 = new int[] { 0, 1, 2 };

        /// <summary>
        /// Level thresholds read by GetLevelIndex. The search takes the first threshold at or above
        /// the level, so it only bands levels in row order when these values ascend.
        /// </summary>
        public static SafeList<int> BOSS_LEVEL_HARDLEVEL;

        /// <summary>
        /// From here down, each per-level table uses the row layout of BOSS_LEVEL_HARDLEVEL. Init
        /// fills each one from the JSON array with the same name at the same index, and the getters
        /// read them through GetLevelIndex.
        /// </summary>
        public static SafeList<float> BOSS_HP_MAX_VALUES;

        public static SafeList<float> SKILL_RAY_CD;

        public static SafeList<float> SKILL_RAY_START_CD;

        public static SafeList<float> SKILL_RAY_ATTACK_VALUE;

        public static SafeList<float> SKILL_RAY_MAX_HP_ATTACK_VALUE;

        /// <summary>
        /// Trace-ray tables. The getters for these use TRay in their names but read these
        /// SKILL_TRACE_RAY fields.
        /// </summary>
        public static SafeList<float> SKILL_TRACE_RAY_CD;

        public static SafeList<float> SKILL_TRACE_RAY_START_CD;

        public static SafeList<float> SKILL_TRACE_RAY_ATTACK_VALUE;

        public static SafeList<float> SKILL_TRACE_RAY_LASTING;

        public static SafeList<float> SKILL_COMBO_RAY_CD;

        public static SafeList<float> SKILL_COMBO_RAY_START_CD;

        public static SafeList<float> SKILL_COMBO_RAY_ATTACK_VALUE;

        public static SafeList<float> SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE;

        /// <summary>
        /// Besides the thresholds, this is the only per-level int table, and Init reads it with
        /// AsInt rather than AsFloat.
        /// </summary>
        public static SafeList<int> SKILL_COMBO_RAY_TIMES;

        public static SafeList<float> HARD_SKIN_DAMAGE_REDUCE;

        /// <summary>
        /// Rebuilds every per-level table from jsonData. Row i is taken from index i of every named
        /// array, so the JSON arrays are expected to run in parallel.
        /// </summary>
        public static void Init(JSONNode jsonData)
        {
            // One more row than NUM_BOSS_LEVELS: a value of 4 gives count 5 and rows 0 to 4.
            int count = jsonData["NUM_BOSS_LEVELS"].AsInt + 1;
            // All tables are allocated before the loop and replace any earlier ones. A second Init
            // therefore discards the previous data rather than merging into it.
            BOSS_LEVEL_HARDLEVEL = new SafeList<int>(count);
            BOSS_HP_MAX_VALUES = new SafeList<float>(count);
            SKILL_RAY_CD = new SafeList<float>(count);
            SKILL_RAY_START_CD = new SafeList<float>(count);
            SKILL_RAY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_RAY_MAX_HP_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_TRACE_RAY_CD = new SafeList<float>(count);
            SKILL_TRACE_RAY_START_CD = new SafeList<float>(count);
            SKILL_TRACE_RAY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_TRACE_RAY_LASTING = new SafeList<float>(count);
            SKILL_COMBO_RAY_CD = new SafeList<float>(count);
            SKILL_COMBO_RAY_START_CD = new SafeList<float>(count);
            SKILL_COMBO_RAY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_COMBO_RAY_TIMES = new SafeList<int>(count);
            HARD_SKIN_DAMAGE_REDUCE = new SafeList<float>(count);
            // The same i indexes every key, so the JSON arrays are paired purely by position.
            // Entries past count are never read.
            for (int i = 0; i < count; i++)
            {
                // Thresholds are read as ints, to match the int level that GetLevelIndex compares
                // against.
                BOSS_LEVEL_HARDLEVEL[i] = jsonData["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
                BOSS_HP_MAX_VALUES[i] = jsonData["BOSS_HP_MAX_VALUES"][i].AsFloat;
                SKILL_RAY_CD[i] = jsonData["SKILL_RAY_CD"][i].AsFloat;
                SKILL_RAY_START_CD[i] = jsonData["SKILL_RAY_START_CD"][i].AsFloat;
                SKILL_RAY_ATTACK_VALUE[i] = jsonData["SKILL_RAY_ATTACK_VALUE"][i].AsFloat;
                SKILL_RAY_MAX_HP_ATTACK_VALUE[i] = jsonData["SKILL_RAY_MAX_HP_ATTACK_VALUE"][i].AsFloat;
                SKILL_TRACE_RAY_CD[i] = jsonData["SKILL_TRACE_RAY_CD"][i].AsFloat;
                SKILL_TRACE_RAY_START_CD[i] = jsonData["SKILL_TRACE_RAY_START_CD"][i].AsFloat;
                SKILL_TRACE_RAY_ATTACK_VALUE[i] = jsonData["SKILL_TRACE_RAY_ATTACK_VALUE"][i].AsFloat;
                SKILL_TRACE_RAY_LASTING[i] = jsonData["SKILL_TRACE_RAY_LASTING"][i].AsFloat;
                SKILL_COMBO_RAY_CD[i] = jsonData["SKILL_COMBO_RAY_CD"][i].AsFloat;
                SKILL_COMBO_RAY_START_CD[i] = jsonData["SKILL_COMBO_RAY_START_CD"][i].AsFloat;
                SKILL_COMBO_RAY_ATTACK_VALUE[i] = jsonData["SKILL_COMBO_RAY_ATTACK_VALUE"][i].AsFloat;
                SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE[i] = jsonData["SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE"][i].AsFloat;
                SKILL_COMBO_RAY_TIMES[i] = jsonData["SKILL_COMBO_RAY_TIMES"][i].AsInt;
                HARD_SKIN_DAMAGE_REDUCE[i] = jsonData["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
            }
        }

        /// <summary>
        /// Every getter resolves the level to a row with GetLevelIndex and indexes one table. A
        /// level above every threshold falls back to the last row.
        /// </summary>
        public static float GetBossMaxHP(int rogueLevel)
        {
            return BOSS_HP_MAX_VALUES[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillRayCD(int rogueLevel)
        {
            return SKILL_RAY_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillRayStartCD(int rogueLevel)
        {
            return SKILL_RAY_START_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillRayATKValue(int rogueLevel)
        {
            return SKILL_RAY_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillRayMaxHPATKValue(int rogueLevel)
        {
            return SKILL_RAY_MAX_HP_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        /// <summary>
        /// Reads the same row that GetBossMaxHP would read for this level, since all getters share
        /// GetLevelIndex.
        /// </summary>
        public static float GetSkillTRayCD(int rogueLevel)
        {
            return SKILL_TRACE_RAY_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillTRayStartCD(int rogueLevel)
        {
            return SKILL_TRACE_RAY_START_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillTRayATKValue(int rogueLevel)
        {
            return SKILL_TRACE_RAY_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillTRayLasting(int rogueLevel)
        {
            return SKILL_TRACE_RAY_LASTING[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillComboRayCD(int rogueLevel)
        {
            return SKILL_COMBO_RAY_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillComboRayStartCD(int rogueLevel)
        {
            return SKILL_COMBO_RAY_START_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillComboRayATKValue(int rogueLevel)
        {
            return SKILL_COMBO_RAY_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillComboRayMaxHPATKValue(int rogueLevel)
        {
            return SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static int GetSkillComboRayTimes(int rogueLevel)
        {
            return SKILL_COMBO_RAY_TIMES[GetLevelIndex(rogueLevel)];
        }

        /// <summary>
        /// Reads the final table Init fills, using the same level-to-row mapping as the other
        /// getters.
        /// </summary>
        public static float GetHardSkinDmgReduce(int rogueLevel)
        {
            return HARD_SKIN_DAMAGE_REDUCE[GetLevelIndex(rogueLevel)];
        }

        /// <summary>
        /// Scans linearly for the first row whose threshold is at or above rogueLevel. With
        /// thresholds [5, 10, 20], level 3 or 5 gives 0, level 7 gives 1 and level 20 gives 2.
        /// Level 25 matches none and falls through to the last row, 2.
        /// </summary>
        public static int GetLevelIndex(int rogueLevel)
        {
            int i = 0;
            while (i < BOSS_LEVEL_HARDLEVEL.length)
            {
                // The comparison is inclusive, so a level equal to a threshold belongs to that row
                // rather than the next.
                if (rogueLevel <= BOSS_LEVEL_HARDLEVEL[i])
                {
                    return i;
                }
                i++;
            }
            // Levels past the final threshold reuse the last row. If the table has no rows, the
            // loop does not run and the result is -1.
            return BOSS_LEVEL_HARDLEVEL.length - 1;
        }

        // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// Together with DieFaceFrames just above, each name group here forms a Vector2, float and
        /// int triple, like the hit-box data. Every Vector2 array in this group lists the corners
        /// (0,0), (1,0), (0,1), (1,1), which is a different corner order from the HIT_BOX_LIST
        /// arrays. Every float array in the group holds one 1.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        /// <summary>
        /// Each int array in this group holds a single 0.
        /// </summary>
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The idle triples repeat the face-frame values exactly. Each field has its own array
        /// instance, so editing one array does not change the others.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
