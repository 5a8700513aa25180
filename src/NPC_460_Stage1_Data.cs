/*
 * Holds tuning data for another stage of the same NPC, laid out like NPC_460_Stage0_Data:
 * constants and hit-box arrays fixed in code, plus per-level tables that Init fills from a JSON
 * node. In place of the plain ray tables, its per-level set has firefly and cage tables, and it
 * keeps the trace-ray, combo-ray and hard-skin ones. Each getter maps a level to a row through
 * GetLevelIndex and reads that row from one table. All members are static, so Init must run before
 * any getter, and a second Init replaces every table.
 */
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// This class has its own static tables, separate from NPC_460_Stage0_Data; calling Init on one
    /// stage does not fill the other.
    /// </summary>
    public class NPC_460_Stage1_Data
    {
        /// <summary>
        /// As in the Stage0 class, VALUE and TIMES_LIMIT come in pairs numbered 1 to 9, with the
        /// second suffixed 2A. Being const, their values are copied into callers when those callers
        /// are compiled.
        /// </summary>
        public const float CAOS_ATTACK_VALUE_LIST_1 = 0.1f;

        /// <summary>
        /// Every TIMES_LIMIT here is 50, against 38 in the Stage0 class.
        /// </summary>
        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_1 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_2A = 0.125f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_2A = 50;

        public const float CAOS_ATTACK_VALUE_LIST_3 = 1f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_3 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_4 = 99999f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_4 = 50;

        /// <summary>
        /// Slots 5 to 9 differ from the Stage0 values; for example, slot 7 is 5.8 here and 4 there.
        /// Only slot 8 holds 1.3 in this stage.
        /// </summary>
        public const float CAOS_ATTACK_VALUE_LIST_5 = 2.65f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_5 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_6 = 0.9f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_6 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_7 = 5.8f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_7 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_8 = 1.3f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_8 = 50;

        public const float CAOS_ATTACK_VALUE_LIST_9 = 4f;

        public const int CAOS_ATTACK_LIST_TIMES_LIMIT_9 = 50;

        /// <summary>
        /// Corners are stored four per box in the order (minX, minY), (maxX, maxY), (maxX, minY),
        /// (minX, maxY). This box is 0.6650 - 0.5752 = 0.0898 wide and 0.3398 - 0.1689 = 0.1709
        /// high, the size of every box in this stage and slightly smaller than in Stage0.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_1 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.5751953f, 0.16894531f), new UnityEngine.Vector2(0.66503906f, 0.33984375f), new UnityEngine.Vector2(0.66503906f, 0.16894531f), new UnityEngine.Vector2(0.5751953f, 0.33984375f)
        };

        /// <summary>
        /// A one-element float array, so the single box gets a delay of 0.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_1 = new float[1];

        /// <summary>
        /// The single index is 0. As with every readonly array here, only the field is fixed; its
        /// elements can still be overwritten and are shared by all readers.
        /// </summary>
        public static readonly int[] HIT_BOX_IDX_LIST_1 = new int[1];

        /// <summary>
        /// Two boxes (8 corners). Both rectangles recur in most later lists of this stage.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_2 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// The same two delays as list 2 in Stage0, 0 and 0.1, although the rectangles differ.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_2 = new float[] { 0f, 0.1f };

        public static readonly int[] HIT_BOX_IDX_LIST_2 = new int[] { 0, 1 };

        /// <summary>
        /// Four boxes; the second and fourth are the same rectangle.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_3 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.16308594f, 0.048828125f), new UnityEngine.Vector2(0.2529297f, 0.21972656f), new UnityEngine.Vector2(0.2529297f, 0.048828125f), new UnityEngine.Vector2(0.16308594f, 0.21972656f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// The same delay sequence as Stage0 list 3, paired with this stage's rectangles.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_3 = new float[] { 0f, 0.85f, 0.9f, 0.975f };

        public static readonly int[] HIT_BOX_IDX_LIST_3 = new int[] { 0, 1, 2, 3 };

        /// <summary>
        /// List 4 has no corners and therefore a box count of 0, while its delay and index arrays
        /// each hold one zero.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_4 = new UnityEngine.Vector2[0];

        public static readonly float[] HIT_BOX_DELAY_LIST_4 = new float[1];

        public static readonly int[] HIT_BOX_IDX_LIST_4 = new int[1];

        /// <summary>
        /// Six boxes; boxes 1 and 4 are the same rectangle, and so are boxes 2 and 5.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_5 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.5751953f, 0.16894531f), new UnityEngine.Vector2(0.66503906f, 0.33984375f), new UnityEngine.Vector2(0.66503906f, 0.16894531f), new UnityEngine.Vector2(0.5751953f, 0.33984375f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.7426758f, 0.30371094f), new UnityEngine.Vector2(0.83251953f, 0.47460938f), new UnityEngine.Vector2(0.83251953f, 0.30371094f), new UnityEngine.Vector2(0.7426758f, 0.47460938f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// Four early boxes within 0.25, then two at 2.55 and 2.625. The first group comes sooner
        /// than in Stage0 list 5, where it runs from 0 to 0.9.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_5 = new float[] { 0f, 0.15f, 0.225f, 0.25f, 2.55f, 2.625f };

        public static readonly int[] HIT_BOX_IDX_LIST_5 = new int[] { 0, 1, 2, 3, 4, 5 };

        /// <summary>
        /// Four boxes; boxes 0 and 3 are the same rectangle, and box 1, reaching y 0.5254, sits
        /// higher than any box of list 5.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_6 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.49267578f, 0.3544922f), new UnityEngine.Vector2(0.58251953f, 0.5253906f), new UnityEngine.Vector2(0.58251953f, 0.3544922f), new UnityEngine.Vector2(0.49267578f, 0.5253906f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// Boxes 0 and 1 come 0.05 apart, then boxes 2 and 3 at 0.8 and 0.875.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_6 = new float[] { 0f, 0.05f, 0.8f, 0.875f };

        public static readonly int[] HIT_BOX_IDX_LIST_6 = new int[] { 0, 1, 2, 3 };

        /// <summary>
        /// Six boxes in the pattern A, B, C, B, A, B, where A and B are the two rectangles of list
        /// 2.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_7 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.40185547f, 0.3544922f), new UnityEngine.Vector2(0.49169922f, 0.5253906f), new UnityEngine.Vector2(0.49169922f, 0.3544922f), new UnityEngine.Vector2(0.40185547f, 0.5253906f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// This sequence is identical to HIT_BOX_DELAY_LIST_8 of the Stage0 class: box 0 at 0,
        /// boxes 1 and 2 at 0.75 and 0.8, and boxes 3 to 5 from 5.65 to 5.775.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_7 = new float[] { 0f, 0.75f, 0.8f, 5.65f, 5.7f, 5.775f };

        /// <summary>
        /// Six indices, 0 to 5, one per box and delay.
        /// </summary>
        public static readonly int[] HIT_BOX_IDX_LIST_7 = new int[] { 0, 1, 2, 3, 4, 5 };

        /// <summary>
        /// Three boxes, with the first and last being the same rectangle.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_8 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// These are the same delays as Stage0 list 9: 0, 1.2 and 1.275.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_8 = new float[] { 0f, 1.2f, 1.275f };

        public static readonly int[] HIT_BOX_IDX_LIST_8 = new int[] { 0, 1, 2 };

        /// <summary>
        /// The corners match HIT_BOX_LIST_7 of this class exactly, but they are paired with
        /// different delays below.
        /// </summary>
        public static readonly UnityEngine.Vector2[] HIT_BOX_LIST_9 = new UnityEngine.Vector2[]
        {
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.40185547f, 0.3544922f), new UnityEngine.Vector2(0.49169922f, 0.5253906f), new UnityEngine.Vector2(0.49169922f, 0.3544922f), new UnityEngine.Vector2(0.40185547f, 0.5253906f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f),
            new UnityEngine.Vector2(0.27978516f, 0.15917969f), new UnityEngine.Vector2(0.3696289f, 0.33007812f), new UnityEngine.Vector2(0.3696289f, 0.15917969f), new UnityEngine.Vector2(0.27978516f, 0.33007812f),
            new UnityEngine.Vector2(0.4116211f, 0.18164062f), new UnityEngine.Vector2(0.50146484f, 0.35253906f), new UnityEngine.Vector2(0.50146484f, 0.18164062f), new UnityEngine.Vector2(0.4116211f, 0.35253906f)
        };

        /// <summary>
        /// Boxes 0 to 2 fall within 0.1, and boxes 3 to 5 come from 3.85 to 3.975.
        /// </summary>
        public static readonly float[] HIT_BOX_DELAY_LIST_9 = new float[] { 0f, 0.075f, 0.1f, 3.85f, 3.9f, 3.975f };

        public static readonly int[] HIT_BOX_IDX_LIST_9 = new int[] { 0, 1, 2, 3, 4, 5 };

        /// <summary>
        /// Level thresholds scanned by GetLevelIndex. The first value at or above the level picks
        /// the row, so the values need to ascend for levels to band in row order.
        /// </summary>
        public static SafeList<int> BOSS_LEVEL_HARDLEVEL;

        /// <summary>
        /// Each per-level table from here on is filled at the same index as the thresholds, so row
        /// i of every table applies to the same band of levels.
        /// </summary>
        public static SafeList<float> BOSS_HP_MAX_VALUES;

        /// <summary>
        /// The firefly tables appear only in this stage, and the count among them is an int table
        /// read with AsInt.
        /// </summary>
        public static SafeList<int> SKILL_FIREFLY_NUM;

        public static SafeList<float> SKILL_FIREFLY_ATTACK_VALUE;

        public static SafeList<float> SKILL_FIREFLY_RETREAT_DISTANCE;

        public static SafeList<float> SKILL_TRACE_RAY_CD;

        public static SafeList<float> SKILL_TRACE_RAY_START_CD;

        public static SafeList<float> SKILL_TRACE_RAY_ATTACK_VALUE;

        public static SafeList<float> SKILL_TRACE_RAY_LASTING;

        public static SafeList<float> SKILL_COMBO_RAY_CD;

        public static SafeList<float> SKILL_COMBO_RAY_START_CD;

        public static SafeList<float> SKILL_COMBO_RAY_ATTACK_VALUE;

        public static SafeList<float> SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE;

        public static SafeList<int> SKILL_COMBO_RAY_TIMES;

        /// <summary>
        /// The cage tables are also unique to this stage. Each is read by the matching GetSkillCage
        /// or GetSKillCage getter.
        /// </summary>
        public static SafeList<float> SKILL_CAGE_CD;

        public static SafeList<float> SKILL_CAGE_START_CD;

        public static SafeList<float> SKILL_CAGE_ATTACK_VALUE;

        public static SafeList<float> SKILL_CAGE_LASTING_TIME;

        public static SafeList<float> HARD_SKIN_DAMAGE_REDUCE;

        /// <summary>
        /// Rebuilds every per-level table from jsonData. Row i comes from index i of each named
        /// array, so the arrays are expected to line up by position.
        /// </summary>
        public static void Init(JSONNode jsonData)
        {
            // One more row than NUM_BOSS_LEVELS; a value of 2 gives count 3 and rows 0 to 2.
            int count = jsonData["NUM_BOSS_LEVELS"].AsInt + 1;
            // All tables are created before anything is read, and the new tables replace any
            // earlier ones, so a repeated Init does not keep old rows.
            BOSS_LEVEL_HARDLEVEL = new SafeList<int>(count);
            BOSS_HP_MAX_VALUES = new SafeList<float>(count);
            SKILL_FIREFLY_NUM = new SafeList<int>(count);
            SKILL_FIREFLY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_FIREFLY_RETREAT_DISTANCE = new SafeList<float>(count);
            SKILL_TRACE_RAY_CD = new SafeList<float>(count);
            SKILL_TRACE_RAY_START_CD = new SafeList<float>(count);
            SKILL_TRACE_RAY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_TRACE_RAY_LASTING = new SafeList<float>(count);
            SKILL_COMBO_RAY_CD = new SafeList<float>(count);
            SKILL_COMBO_RAY_START_CD = new SafeList<float>(count);
            SKILL_COMBO_RAY_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_COMBO_RAY_TIMES = new SafeList<int>(count);
            SKILL_CAGE_CD = new SafeList<float>(count);
            SKILL_CAGE_START_CD = new SafeList<float>(count);
            SKILL_CAGE_ATTACK_VALUE = new SafeList<float>(count);
            SKILL_CAGE_LASTING_TIME = new SafeList<float>(count);
            HARD_SKIN_DAMAGE_REDUCE = new SafeList<float>(count);
            // Every table receives row i in the same pass. JSON entries beyond count are never
            // read.
            for (int i = 0; i < count; i++)
            {
                // Thresholds are read as ints to match the int level passed to GetLevelIndex.
                BOSS_LEVEL_HARDLEVEL[i] = jsonData["BOSS_LEVEL_HARDLEVEL"][i].AsInt;
                BOSS_HP_MAX_VALUES[i] = jsonData["BOSS_HP_MAX_VALUES"][i].AsFloat;
                // This is read with AsInt, unlike the firefly attack and retreat tables next to
                // it, which are read with AsFloat.
                SKILL_FIREFLY_NUM[i] = jsonData["SKILL_FIREFLY_NUM"][i].AsInt;
                SKILL_FIREFLY_ATTACK_VALUE[i] = jsonData["SKILL_FIREFLY_ATTACK_VALUE"][i].AsFloat;
                SKILL_FIREFLY_RETREAT_DISTANCE[i] = jsonData["SKILL_FIREFLY_RETREAT_DISTANCE"][i].AsFloat;
                SKILL_TRACE_RAY_CD[i] = jsonData["SKILL_TRACE_RAY_CD"][i].AsFloat;
                SKILL_TRACE_RAY_START_CD[i] = jsonData["SKILL_TRACE_RAY_START_CD"][i].AsFloat;
                SKILL_TRACE_RAY_ATTACK_VALUE[i] = jsonData["SKILL_TRACE_RAY_ATTACK_VALUE"][i].AsFloat;
                SKILL_TRACE_RAY_LASTING[i] = jsonData["SKILL_TRACE_RAY_LASTING"][i].AsFloat;
                SKILL_COMBO_RAY_CD[i] = jsonData["SKILL_COMBO_RAY_CD"][i].AsFloat;
                SKILL_COMBO_RAY_START_CD[i] = jsonData["SKILL_COMBO_RAY_START_CD"][i].AsFloat;
                SKILL_COMBO_RAY_ATTACK_VALUE[i] = jsonData["SKILL_COMBO_RAY_ATTACK_VALUE"][i].AsFloat;
                SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE[i] = jsonData["SKILL_COMBO_RAY_MAX_HP_ATTACK_VALUE"][i].AsFloat;
                // The combo count is the other int table filled here besides the thresholds and
                // the firefly count.
                SKILL_COMBO_RAY_TIMES[i] = jsonData["SKILL_COMBO_RAY_TIMES"][i].AsInt;
                SKILL_CAGE_CD[i] = jsonData["SKILL_CAGE_CD"][i].AsFloat;
                SKILL_CAGE_START_CD[i] = jsonData["SKILL_CAGE_START_CD"][i].AsFloat;
                SKILL_CAGE_ATTACK_VALUE[i] = jsonData["SKILL_CAGE_ATTACK_VALUE"][i].AsFloat;
                SKILL_CAGE_LASTING_TIME[i] = jsonData["SKILL_CAGE_LASTING_TIME"][i].AsFloat;
                HARD_SKIN_DAMAGE_REDUCE[i] = jsonData["HARD_SKIN_DAMAGE_REDUCE"][i].AsFloat;
            }
        }

        /// <summary>
        /// Each getter looks up its row through GetLevelIndex, so a level beyond the last threshold
        /// reads the last row.
        /// </summary>
        public static float GetBossMaxHP(int rogueLevel)
        {
            return BOSS_HP_MAX_VALUES[GetLevelIndex(rogueLevel)];
        }

        /// <summary>
        /// Returns the firefly count for the level's row, an int like the combo-ray count.
        /// </summary>
        public static int GetSkillFireFlyNum(int rogueLevel)
        {
            return SKILL_FIREFLY_NUM[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillFireFlyATKValue(int rogueLevel)
        {
            return SKILL_FIREFLY_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillFireFlyRetreatDistance(int rogueLevel)
        {
            return SKILL_FIREFLY_RETREAT_DISTANCE[GetLevelIndex(rogueLevel)];
        }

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
        /// The cage getters follow the same pattern, reading the SKILL_CAGE tables by the row from
        /// GetLevelIndex.
        /// </summary>
        public static float GetSkillCageCD(int rogueLevel)
        {
            return SKILL_CAGE_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillCageStartCD(int rogueLevel)
        {
            return SKILL_CAGE_START_CD[GetLevelIndex(rogueLevel)];
        }

        public static float GetSkillCageATKValue(int rogueLevel)
        {
            return SKILL_CAGE_ATTACK_VALUE[GetLevelIndex(rogueLevel)];
        }

        public static float GetSKillCageLastingTime(int rogueLevel)
        {
            return SKILL_CAGE_LASTING_TIME[GetLevelIndex(rogueLevel)];
        }

        /// <summary>
        /// Uses the same level-to-row mapping as every other getter, reading the last table Init
        /// fills.
        /// </summary>
        public static float GetHardSkinDmgReduce(int roguelevel)
        {
            return HARD_SKIN_DAMAGE_REDUCE[GetLevelIndex(roguelevel)];
        }

        /// <summary>
        /// Scans linearly for the first row whose threshold is at or above rogueLevel. With
        /// thresholds [3, 8], level 1 or 3 gives 0, level 8 gives 1, and level 9 matches none and
        /// falls back to the last row, 1.
        /// </summary>
        public static int GetLevelIndex(int rogueLevel)
        {
            int i = 0;
            while (i < BOSS_LEVEL_HARDLEVEL.length)
            {
                // The comparison is inclusive, so a level equal to a threshold stays in that row.
                if (rogueLevel <= BOSS_LEVEL_HARDLEVEL[i])
                {
                    return i;
                }
                i++;
            }
            // This is reached only when no threshold covers the level. With an empty threshold
            // table it yields -1.
            return BOSS_LEVEL_HARDLEVEL.length - 1;
        }

        // Members the callers read that the table lacked.
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// Together with DieFaceFrames just above, each name group forms a Vector2, float and int
        /// triple with the same values as in the Stage0 class. The Vector2 arrays list corners
        /// (0,0), (1,0), (0,1), (1,1), a different corner order from the HIT_BOX_LIST arrays.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        /// <summary>
        /// Each int array in this group holds a single 0, and each float array holds a single 1.
        /// </summary>
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The idle triples repeat the face-frame values, but each field owns a separate array, so
        /// edits to one do not reach the others.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
