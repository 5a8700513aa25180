/*
 * Four static classes hold fixed numeric constants and Vector2 corner data for separate NPC kinds,
 * which other code reads through public constants, arrays and small getters. The getters take an
 * index, read NPCData.bxj, bxk or bxl at that index and scale the value by a per-class factor, so
 * the valid indices are whatever those NPCData members accept. Each Uvs array is made of
 * four-corner rectangles in the 0 to 1 range and sits beside Times and Frames arrays with the same
 * prefix. The only shared state that can change is NPC_30_Data's two writable bool fields and the
 * elements of the readonly arrays, which every reader sees.
 */
using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// The first of three classes with the same layout: Param constants, private base constants,
    /// four animation sets (Anim0 to Anim3), five getters and a trailing group of members that
    /// return or hold fixed values.
    /// </summary>
    public static class NPC_270_Data {
        /// <summary>
        /// Public const values are copied into calling code at compile time, so a changed value
        /// reaches callers in other assemblies only after they are rebuilt. Param names are
        /// positional within each class: Param14, for example, is int 1 here, int 2 in
        /// NPC_280_Data, float 260 in NPC_290_Data and int 100 in NPC_30_Data.
        /// </summary>
        public const float Param01 = 500f;

        public const float Param02 = 450f;

        public const float Param03 = 120f;

        public const float Param04 = 1f;

        public const float Param05 = 866f;

        public const float Param06 = 300f;

        public const float Param07 = 600f;

        public const float Param08 = 1f;

        public const float Param09 = 100f;

        public const float Param10 = 2f;

        /// <summary>
        /// This is the one float Param that differs from NPC_280_Data, which uses 1f.
        /// </summary>
        public const float Param11 = 1.08f;

        public const float Param12 = 300f;

        public const float Param13 = 600f;

        /// <summary>
        /// Differs from NPC_280_Data's Param14, which is 2.
        /// </summary>
        public const int Param14 = 1;

        public const int Param15 = 200;

        public const float Param16 = 200f;

        public const float Param17 = 0.8f;

        public const int Param18 = 60;

        public const int Param19 = 100;

        public const float Param20 = 0.4f;

        private const float BaseStatA = 55f;

        private const float BaseStatB = 0.5f;

        /// <summary>
        /// Folded at compile time from left to right: 1 × 120 = 120, × 2 = 240, / 15 = 16.
        /// </summary>
        private const float BaseStatC = 1.0f * 120 * 2 / 15f;

        /// <summary>
        /// Equals the value GetRatio returns for indices above 2.
        /// </summary>
        private const float BaseRatio = 0.33333f;

        private const float BaseCount = 6f;

        public const float Anim0Value = 0.1f;

        public const int Anim0Count = 15;

        /// <summary>
        /// Folded at compile time to 15 / 120 = 0.125.
        /// </summary>
        public const float Anim1Value = 1.0f * 15 / 120f;

        public const int Anim1Count = 15;

        public const float Anim2Value = 1f;

        public const int Anim2Count = 15;

        public const float Anim3Value = 99999f;

        public const int Anim3Count = 15;

        /// <summary>
        /// One rectangle as four corners in the order (minX, minY), (maxX, maxY), (maxX, minY),
        /// (minX, maxY); every group in this class's Uvs arrays keeps that order, so keep it when
        /// editing.
        /// </summary>
        public static readonly Vector2[] Anim0Uvs = new Vector2[]
        {
            new Vector2(0.00390625f, 0.015625f),
            new Vector2(0.30078125f, 0.29882812f),
            new Vector2(0.30078125f, 0.015625f),
            new Vector2(0.00390625f, 0.29882812f)
        };

        /// <summary>
        /// A new float[1] holds the single element 0f, and Anim0Frames below likewise holds the
        /// single element 0.
        /// </summary>
        public static readonly float[] Anim0Times = new float[1];

        public static readonly int[] Anim0Frames = new int[1];

        /// <summary>
        /// Two rectangles; the second group of four is the same as Anim0Uvs.
        /// </summary>
        public static readonly Vector2[] Anim1Uvs = new Vector2[]
        {
            new Vector2(0.38671875f, 0.7128906f),
            new Vector2(0.68359375f, 0.99609375f),
            new Vector2(0.68359375f, 0.7128906f),
            new Vector2(0.38671875f, 0.99609375f),
            new Vector2(0.00390625f, 0.015625f),
            new Vector2(0.30078125f, 0.29882812f),
            new Vector2(0.30078125f, 0.015625f),
            new Vector2(0.00390625f, 0.29882812f)
        };

        /// <summary>
        /// Two times, 0 and 0.1, while Anim1Frames holds one element, 0.
        /// </summary>
        public static readonly float[] Anim1Times = new float[] { 0f, 0.1f };

        public static readonly int[] Anim1Frames = new int[1];

        /// <summary>
        /// Four rectangles: group 0 appears only here, groups 1 and 3 match Anim0Uvs, and group 2
        /// matches the first group of Anim1Uvs.
        /// </summary>
        public static readonly Vector2[] Anim2Uvs = new Vector2[]
        {
            new Vector2(0.3046875f, 0.015625f),
            new Vector2(0.6015625f, 0.29882812f),
            new Vector2(0.6015625f, 0.015625f),
            new Vector2(0.3046875f, 0.29882812f),
            new Vector2(0.00390625f, 0.015625f),
            new Vector2(0.30078125f, 0.29882812f),
            new Vector2(0.30078125f, 0.015625f),
            new Vector2(0.00390625f, 0.29882812f),
            new Vector2(0.38671875f, 0.7128906f),
            new Vector2(0.68359375f, 0.99609375f),
            new Vector2(0.68359375f, 0.7128906f),
            new Vector2(0.38671875f, 0.99609375f),
            new Vector2(0.00390625f, 0.015625f),
            new Vector2(0.30078125f, 0.29882812f),
            new Vector2(0.30078125f, 0.015625f),
            new Vector2(0.00390625f, 0.29882812f)
        };

        /// <summary>
        /// Four ascending times below 1, one for each of the four groups above and for each entry
        /// of Anim2Frames, which counts 0 to 3.
        /// </summary>
        public static readonly float[] Anim2Times = new float[]
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        public static readonly int[] Anim2Frames = new int[]
        {
            0, 1, 2, 3
        };

        /// <summary>
        /// A single rectangle not used by the other animation sets.
        /// </summary>
        public static readonly Vector2[] Anim3Uvs = new Vector2[]
        {
            new Vector2(0.40039062f, 0.31054688f),
            new Vector2(0.6972656f, 0.59375f),
            new Vector2(0.6972656f, 0.31054688f),
            new Vector2(0.40039062f, 0.59375f)
        };

        public static readonly float[] Anim3Times = new float[1];

        public static readonly int[] Anim3Frames = new int[1];

        /// <summary>
        /// Passes index straight to NPCData.bxj with no range check of its own; for example, a bxj
        /// value of 2 gives 55 × 2 = 110.
        /// </summary>
        public static float GetStatA(int index) {
            return 55f * NPCData.bxj[index];
        }

        /// <summary>
        /// Reads the same bxk entry as GetStatC, so for any index GetStatC is 32 times this result
        /// (16 / 0.5).
        /// </summary>
        public static float GetStatB(int index) {
            return 0.5f * NPCData.bxk[index];
        }

        /// <summary>
        /// The expression groups from the left, so it is 16 × bxk[index]; for a bxk value of 1.5
        /// this gives 24.
        /// </summary>
        public static float GetStatC(int index) {
            return 1.0f * 120 * 2 / 15f * NPCData.bxk[index];
        }

        /// <summary>
        /// Uses no NPCData member, so any int is accepted; 2 and below, negatives included, give
        /// 0.66666, while 3 and above give 0.33333.
        /// </summary>
        public static float GetRatio(int index) {
            if (index <= 2) {
                return 0.66666f;
            }
            return 0.33333f;
        }

        /// <summary>
        /// The cast truncates toward zero: a bxl value of 1.2 gives 6 × 1.2 ≈ 7.2 and returns 7,
        /// while 1.5 gives exactly 9.
        /// </summary>
        public static int GetCount(int index) {
            return (int)(6f * NPCData.bxl[index]);
        }

        // Members the callers read that the table lacked.
        public static float apeb(int p0) => 1f;
        /// <summary>
        /// The whole 0 to 1 square in corner order (0,0), (1,0), (0,1), (1,1), which differs from
        /// the Anim Uvs order in this class.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// Single-entry arrays: this one holds 1f and the Y array holds 0.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// dmb, dmc, dmd and dme each ignore their argument and return 1f.
        /// </summary>
        public static float dmb(int p0) => 1f;
        public static float dmc(int stageID) => 1f;
        public static float dmd(int stageID) => 1f;
        public static float dme(int stageID) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Same contents as DieFaceFrames and FlapFaceFrames but a separate instance, so writing
        /// into one array does not affect the others.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// The same layout as NPC_270_Data, with the same getters; only Param02, Param14, the Anim Uvs
    /// rectangles and the names of the trailing methods differ.
    /// </summary>
    public static class NPC_280_Data {
        public const float Param01 = 500f;

        /// <summary>
        /// 480 here against 450 in NPC_270_Data.
        /// </summary>
        public const float Param02 = 480f;

        public const float Param03 = 120f;

        public const float Param04 = 1f;

        public const float Param05 = 866f;

        public const float Param06 = 300f;

        public const float Param07 = 600f;

        public const float Param08 = 1f;

        public const float Param09 = 100f;

        public const float Param10 = 2f;

        /// <summary>
        /// 1 here against 1.08 in NPC_270_Data.
        /// </summary>
        public const float Param11 = 1f;

        public const float Param12 = 300f;

        public const float Param13 = 600f;

        public const int Param14 = 2;

        public const int Param15 = 200;

        public const float Param16 = 200f;

        public const float Param17 = 0.8f;

        public const int Param18 = 60;

        public const int Param19 = 100;

        public const float Param20 = 0.4f;

        private const float BaseStatA = 55f;

        private const float BaseStatB = 0.5f;

        private const float BaseStatC = 1.0f * 120 * 2 / 15f;

        private const float BaseRatio = 0.33333f;

        private const float BaseCount = 6f;

        public const float Anim0Value = 0.1f;

        public const int Anim0Count = 15;

        public const float Anim1Value = 1.0f * 15 / 120f;

        public const int Anim1Count = 15;

        public const float Anim2Value = 1f;

        public const int Anim2Count = 15;

        public const float Anim3Value = 99999f;

        public const int Anim3Count = 15;

        /// <summary>
        /// A different rectangle from NPC_270_Data, stored in the same corner order.
        /// </summary>
        public static readonly Vector2[] Anim0Uvs = new Vector2[]
        {
            new Vector2(0.6894531f, 0.7265625f),
            new Vector2(0.99609375f, 0.99609375f),
            new Vector2(0.99609375f, 0.7265625f),
            new Vector2(0.6894531f, 0.99609375f)
        };

        public static readonly float[] Anim0Times = new float[1];

        public static readonly int[] Anim0Frames = new int[1];

        /// <summary>
        /// Second group repeats Anim0Uvs, as in NPC_270_Data.
        /// </summary>
        public static readonly Vector2[] Anim1Uvs = new Vector2[]
        {
            new Vector2(0.37890625f, 0.7265625f),
            new Vector2(0.6855469f, 0.99609375f),
            new Vector2(0.6855469f, 0.7265625f),
            new Vector2(0.37890625f, 0.99609375f),
            new Vector2(0.6894531f, 0.7265625f),
            new Vector2(0.99609375f, 0.99609375f),
            new Vector2(0.99609375f, 0.7265625f),
            new Vector2(0.6894531f, 0.99609375f)
        };

        public static readonly float[] Anim1Times = new float[] { 0f, 0.1f };

        public static readonly int[] Anim1Frames = new int[1];

        /// <summary>
        /// Same reuse pattern as NPC_270_Data: group 0 is new, groups 1 and 3 equal Anim0Uvs, and
        /// group 2 equals the first group of Anim1Uvs.
        /// </summary>
        public static readonly Vector2[] Anim2Uvs = new Vector2[]
        {
            new Vector2(0.00390625f, 0.041015625f),
            new Vector2(0.31054688f, 0.31054688f),
            new Vector2(0.31054688f, 0.041015625f),
            new Vector2(0.00390625f, 0.31054688f),
            new Vector2(0.6894531f, 0.7265625f),
            new Vector2(0.99609375f, 0.99609375f),
            new Vector2(0.99609375f, 0.7265625f),
            new Vector2(0.6894531f, 0.99609375f),
            new Vector2(0.37890625f, 0.7265625f),
            new Vector2(0.6855469f, 0.99609375f),
            new Vector2(0.6855469f, 0.7265625f),
            new Vector2(0.37890625f, 0.99609375f),
            new Vector2(0.6894531f, 0.7265625f),
            new Vector2(0.99609375f, 0.99609375f),
            new Vector2(0.99609375f, 0.7265625f),
            new Vector2(0.6894531f, 0.99609375f)
        };

        public static readonly float[] Anim2Times = new float[]
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        public static readonly int[] Anim2Frames = new int[]
        {
            0, 1, 2, 3
        };

        public static readonly Vector2[] Anim3Uvs = new Vector2[]
        {
            new Vector2(0.31445312f, 0.041015625f),
            new Vector2(0.62109375f, 0.31054688f),
            new Vector2(0.62109375f, 0.041015625f),
            new Vector2(0.31445312f, 0.31054688f)
        };

        public static readonly float[] Anim3Times = new float[1];

        public static readonly int[] Anim3Frames = new int[1];

        /// <summary>
        /// Same factors as NPC_270_Data, so for equal indices the two classes return equal values.
        /// </summary>
        public static float GetStatA(int index) {
            return 55f * NPCData.bxj[index];
        }

        public static float GetStatB(int index) {
            return 0.5f * NPCData.bxk[index];
        }

        public static float GetStatC(int index) {
            return 1.0f * 120 * 2 / 15f * NPCData.bxk[index];
        }

        /// <summary>
        /// Accepts any int, as in NPC_270_Data; the cutoff is the same.
        /// </summary>
        public static float GetRatio(int index) {
            if (index <= 2) {
                return 0.66666f;
            }
            return 0.33333f;
        }

        public static int GetCount(int index) {
            return (int)(6f * NPCData.bxl[index]);
        }

        // Members the callers read that the table lacked.
        public static float apec(int p0) => 1f;
        /// <summary>
        /// Full-square corner sets, one-entry float and int arrays, and methods that return 1f,
        /// matching NPC_270_Data's trailing group.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// dny, dnz, doa and dob ignore their argument and return 1f.
        /// </summary>
        public static float dny(int p0) => 1f;
        public static float dnz(int stageID) => 1f;
        public static float doa(int stageID) => 1f;
        public static float dob(int stageID) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// Keeps the shared layout but has 25 Param constants, and from Param14 on both their types and
    /// their values differ from the earlier classes. The base factors are 60, 1 and 30, and the
    /// count factor is 7.
    /// </summary>
    public static class NPC_290_Data {
        public const float Param01 = 500f;

        public const float Param02 = 400f;

        public const float Param03 = 120f;

        public const float Param04 = 1f;

        public const float Param05 = 866f;

        public const float Param06 = 300f;

        public const float Param07 = 600f;

        public const float Param08 = 1f;

        public const float Param09 = 100f;

        /// <summary>
        /// 3 here against 2 in the two classes above.
        /// </summary>
        public const float Param10 = 3f;

        public const float Param11 = 1.033f;

        public const float Param12 = 200f;

        public const float Param13 = 60f;

        /// <summary>
        /// A float here, where the two classes above declare Param14 as an int.
        /// </summary>
        public const float Param14 = 260f;

        public const float Param15 = 80f;

        /// <summary>
        /// Equals 7,777,777, which is below 2^24, so a float stores it exactly.
        /// </summary>
        public const float Param16 = 7.777777E+06f;

        /// <summary>
        /// Same value as Param11.
        /// </summary>
        public const float Param17 = 1.033f;

        public const float Param18 = 250f;

        public const float Param19 = 60f;

        public const float Param20 = 500f;

        public const float Param21 = 60f;

        public const float Param22 = 400f;

        public const float Param23 = 0.8f;

        public const int Param24 = 60;

        public const int Param25 = 100;

        private const float BaseStatA = 60f;

        private const float BaseStatB = 1f;

        private const float BaseStatC = 30f;

        private const float BaseRatio = 0.33333f;

        private const float BaseCount = 7f;

        public const float Anim0Value = 0.1f;

        public const int Anim0Count = 15;

        public const float Anim1Value = 1.0f * 15 / 120f;

        public const int Anim1Count = 15;

        public const float Anim2Value = 1f;

        public const int Anim2Count = 15;

        public const float Anim3Value = 99999f;

        public const int Anim3Count = 15;

        /// <summary>
        /// One rectangle, stored in the same corner order as the two classes above.
        /// </summary>
        public static readonly Vector2[] Anim0Uvs = new Vector2[]
        {
            new Vector2(0.27929688f, 0.22070312f),
            new Vector2(0.55078125f, 0.5625f),
            new Vector2(0.55078125f, 0.22070312f),
            new Vector2(0.27929688f, 0.5625f)
        };

        public static readonly float[] Anim0Times = new float[1];

        public static readonly int[] Anim0Frames = new int[1];

        /// <summary>
        /// Second group repeats Anim0Uvs.
        /// </summary>
        public static readonly Vector2[] Anim1Uvs = new Vector2[]
        {
            new Vector2(0.00390625f, 0.34960938f),
            new Vector2(0.27539062f, 0.69140625f),
            new Vector2(0.27539062f, 0.34960938f),
            new Vector2(0.00390625f, 0.69140625f),
            new Vector2(0.27929688f, 0.22070312f),
            new Vector2(0.55078125f, 0.5625f),
            new Vector2(0.55078125f, 0.22070312f),
            new Vector2(0.27929688f, 0.5625f)
        };

        public static readonly float[] Anim1Times = new float[] { 0f, 0.1f };

        public static readonly int[] Anim1Frames = new int[1];

        /// <summary>
        /// Group 0 is new, groups 1 and 3 equal Anim0Uvs, and group 2 equals the first group of
        /// Anim1Uvs.
        /// </summary>
        public static readonly Vector2[] Anim2Uvs = new Vector2[]
        {
            new Vector2(0.00390625f, 0.00390625f),
            new Vector2(0.27539062f, 0.34570312f),
            new Vector2(0.27539062f, 0.00390625f),
            new Vector2(0.00390625f, 0.34570312f),
            new Vector2(0.27929688f, 0.22070312f),
            new Vector2(0.55078125f, 0.5625f),
            new Vector2(0.55078125f, 0.22070312f),
            new Vector2(0.27929688f, 0.5625f),
            new Vector2(0.00390625f, 0.34960938f),
            new Vector2(0.27539062f, 0.69140625f),
            new Vector2(0.27539062f, 0.34960938f),
            new Vector2(0.00390625f, 0.69140625f),
            new Vector2(0.27929688f, 0.22070312f),
            new Vector2(0.55078125f, 0.5625f),
            new Vector2(0.55078125f, 0.22070312f),
            new Vector2(0.27929688f, 0.5625f)
        };

        public static readonly float[] Anim2Times = new float[]
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        public static readonly int[] Anim2Frames = new int[]
        {
            0, 1, 2, 3
        };

        public static readonly Vector2[] Anim3Uvs = new Vector2[]
        {
            new Vector2(0.5332031f, 0.6542969f),
            new Vector2(0.8046875f, 0.99609375f),
            new Vector2(0.8046875f, 0.6542969f),
            new Vector2(0.5332031f, 0.99609375f)
        };

        public static readonly float[] Anim3Times = new float[1];

        public static readonly int[] Anim3Frames = new int[1];

        /// <summary>
        /// A bxj value of 2 gives 60 × 2 = 120.
        /// </summary>
        public static float GetStatA(int index) {
            return 60f * NPCData.bxj[index];
        }

        /// <summary>
        /// Factor 1, so this returns NPCData.bxk[index] unchanged, and GetStatC is always 30 times
        /// it.
        /// </summary>
        public static float GetStatB(int index) {
            return 1f * NPCData.bxk[index];
        }

        public static float GetStatC(int index) {
            return 30f * NPCData.bxk[index];
        }

        /// <summary>
        /// Uses the same index cutoff as the other classes of this layout.
        /// </summary>
        public static float GetRatio(int index) {
            if (index <= 2) {
                return 0.66666f;
            }
            return 0.33333f;
        }

        /// <summary>
        /// Truncates toward zero: a bxl value of 1.5 gives 10.5 and returns 10.
        /// </summary>
        public static int GetCount(int index) {
            return (int)(7f * NPCData.bxl[index]);
        }

        // Members the callers read that the table lacked.
        public static float aped(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static float dqa(int p0) => 1f;
        /// <summary>
        /// dqb, dqc and dqd, like dqa above, ignore their argument and return 1f.
        /// </summary>
        public static float dqb(int lv_id) => 1f;
        public static float dqc(int lv_id) => 1f;
        public static float dqd(int lv_id) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }

    /// <summary>
    /// Differs from the three classes above: its Param values are mostly smaller, its counts are 9,
    /// it has no GetStatB or BaseStatB, its GetRatio ignores the index, and it adds the writable
    /// fields Enabled and dvm.
    /// </summary>
    public static class NPC_30_Data {
        public const float Param01 = 43f;

        public const float Param02 = 33f;

        public const float Param03 = 120f;

        public const float Param04 = 1f;

        public const float Param05 = 866f;

        public const float Param06 = 0.2f;

        public const float Param07 = 2f;

        public const float Param08 = 95f;

        public const float Param09 = 85f;

        public const float Param10 = 105f;

        public const float Param11 = 0.8f;

        public const float Param12 = 1500f;

        /// <summary>
        /// Param13 and Param14 are ints here, with 15 to 21 floats again after them, so the types
        /// do not follow Param numbers.
        /// </summary>
        public const int Param13 = 60;

        public const int Param14 = 100;

        public const float Param15 = 45f;

        public const float Param16 = 120f;

        public const float Param17 = 430f;

        public const float Param18 = 5f;

        public const float Param19 = 0.5f;

        public const float Param20 = 3f;

        public const float Param21 = 1500f;

        private const float BaseStatA = 60f;

        /// <summary>
        /// No BaseStatB here: this class has only the A and C stats.
        /// </summary>
        private const float BaseStatC = 15f;

        private const float BaseRatio = 0.33333f;

        private const float BaseCount = 6f;

        public const float Anim0Value = 0.1f;

        /// <summary>
        /// 9 for each animation set here, against 15 in the other classes.
        /// </summary>
        public const int Anim0Count = 9;

        public const float Anim1Value = 1.0f * 15 / 120f;

        public const int Anim1Count = 9;

        public const float Anim2Value = 1f;

        public const int Anim2Count = 9;

        public const float Anim3Value = 99999f;

        public const int Anim3Count = 9;

        /// <summary>
        /// A plain public static field, not const or readonly: it starts true, any code can set it,
        /// and the change is seen by every reader for the rest of the run.
        /// </summary>
        public static bool Enabled = true;

        /// <summary>
        /// The corner order here is (minX, minY), (maxX, minY), (minX, maxY), (maxX, maxY), unlike
        /// the three classes above, so code that reads corners by position gets a different layout
        /// from this class.
        /// </summary>
        public static readonly Vector2[] Anim0Uvs = new Vector2[]
        {
            new Vector2(0.609375f, 0.6699219f),
            new Vector2(0.91015625f, 0.6699219f),
            new Vector2(0.609375f, 1f),
            new Vector2(0.91015625f, 1f)
        };

        public static readonly float[] Anim0Times = new float[1];

        public static readonly int[] Anim0Frames = new int[1];

        /// <summary>
        /// Unlike the other classes, neither group repeats Anim0Uvs.
        /// </summary>
        public static readonly Vector2[] Anim1Uvs = new Vector2[]
        {
            new Vector2(0f, 0.6699219f),
            new Vector2(0.30078125f, 0.6699219f),
            new Vector2(0f, 1f),
            new Vector2(0.30078125f, 1f),
            new Vector2(0f, 0.3359375f),
            new Vector2(0.30078125f, 0.3359375f),
            new Vector2(0f, 0.6660156f),
            new Vector2(0.30078125f, 0.6660156f)
        };

        public static readonly float[] Anim1Times = new float[] { 0f, 0.1f };

        public static readonly int[] Anim1Frames = new int[1];

        /// <summary>
        /// Groups 1 and 3 equal the second group of Anim1Uvs, group 2 equals its first group, and
        /// group 0 appears only here.
        /// </summary>
        public static readonly Vector2[] Anim2Uvs = new Vector2[]
        {
            new Vector2(0f, 0.001953125f),
            new Vector2(0.30078125f, 0.001953125f),
            new Vector2(0f, 0.33203125f),
            new Vector2(0.30078125f, 0.33203125f),
            new Vector2(0f, 0.3359375f),
            new Vector2(0.30078125f, 0.3359375f),
            new Vector2(0f, 0.6660156f),
            new Vector2(0.30078125f, 0.6660156f),
            new Vector2(0f, 0.6699219f),
            new Vector2(0.30078125f, 0.6699219f),
            new Vector2(0f, 1f),
            new Vector2(0.30078125f, 1f),
            new Vector2(0f, 0.3359375f),
            new Vector2(0.30078125f, 0.3359375f),
            new Vector2(0f, 0.6660156f),
            new Vector2(0.30078125f, 0.6660156f)
        };

        public static readonly float[] Anim2Times = new float[]
        {
            0f, 0.85f, 0.9f, 0.975f
        };

        public static readonly int[] Anim2Frames = new int[]
        {
            0, 1, 2, 3
        };

        /// <summary>
        /// One rectangle, directly to the left of Anim0Uvs, with the same Y range.
        /// </summary>
        public static readonly Vector2[] Anim3Uvs = new Vector2[]
        {
            new Vector2(0.3046875f, 0.6699219f),
            new Vector2(0.60546875f, 0.6699219f),
            new Vector2(0.3046875f, 1f),
            new Vector2(0.60546875f, 1f)
        };

        public static readonly float[] Anim3Times = new float[1];

        public static readonly int[] Anim3Frames = new int[1];

        /// <summary>
        /// Same factor as NPC_290_Data: a bxj value of 2 gives 120.
        /// </summary>
        public static float GetStatA(int index) {
            return 60f * NPCData.bxj[index];
        }

        /// <summary>
        /// 15 × bxk[index]; a bxk value of 2 gives 30.
        /// </summary>
        public static float GetStatC(int index) {
            return 15f * NPCData.bxk[index];
        }

        /// <summary>
        /// Always 0.33333 whatever the index, so indices 2 and below do not get 0.66666 here as
        /// they do in the other classes.
        /// </summary>
        public static float GetRatio(int index) {
            return 0.33333f;
        }

        /// <summary>
        /// Same truncation as the others: a bxl value of 1.5 gives exactly 9.
        /// </summary>
        public static int GetCount(int index) {
            return (int)(6f * NPCData.bxl[index]);
        }

        // Members the callers read that the table lacked.
        public static float apeg(int p0) => 1f;
        /// <summary>
        /// Uses the same (0,0), (1,0), (0,1), (1,1) corner order as this class's Anim Uvs arrays.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Writable like Enabled, but it starts false.
        /// </summary>
        public static bool dvm = false;
        /// <summary>
        /// dvz, dwa and dwb ignore their argument and return 1f.
        /// </summary>
        public static float dvz(int p0) => 1f;
        public static float dwa(int lv_id) => 1f;
        public static float dwb(int lv_id) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// Last of the four full-square corner sets, each a separate array instance with matching
        /// one-entry float and int arrays.
        /// </summary>
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
