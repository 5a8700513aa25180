/*
 * Provides the NPC 260 enemy's values as static members: getters that take an int and return
 * constants, and readonly Vector2 face frames and one-entry position arrays for the die, flap and
 * idle faces. Reading them needs no setup or order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 260 enemy.</summary>
    public static class NPC_260_Data
    {
        /// <summary>
        /// apea ignores its argument and returns 1.
        /// </summary>
        public static float apea(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// djz through dkf, and dkh, ignore stageID and return 1, so stage 2 and stage 20 get equal
        /// values.
        /// </summary>
        public static float djz(int stageID) => 1f;
        public static float dka(int stageID) => 1f;
        public static float dkb(int stageID) => 1f;
        public static float dkc(int stageID) => 1f;
        public static float dkd(int stageID) => 1f;
        public static float dke(int stageID) => 1f;
        public static float dkf(int stageID) => 1f;
        /// <summary>
        /// dkg takes an int it never reads and returns 1.
        /// </summary>
        public static float dkg(int p0) => 1f;
        public static float dkh(int stageID) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The hit idle frames run (0,0), (1,0), (0,1), (1,1). Readonly stops the field being
        /// reassigned but not its elements being changed.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
