/*
 * Holds the NPC 160 enemy's fixed values as static members. Getter methods take a level or other
 * int and return a constant. Readonly arrays hold Vector2 frames and single-entry float and int
 * positions for the die, flap, hit-idle and normal-idle faces. No state changes and no call order
 * is needed, so callers read the members directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 160 enemy.</summary>
    public static class NPC_160_Data
    {
        /// <summary>
        /// Both apdp and crn ignore their argument and return 1, so every input gives the same
        /// result.
        /// </summary>
        public static float apdp(int p0) => 1f;
        public static float crn(int p0) => 1f;
        /// <summary>
        /// Each frame array lists four points in the order (0,0), (1,0), (0,1), (1,1). Readonly
        /// stops the field being reassigned but not its elements being written, and a write would
        /// change the array for every reader.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] DieFaceFramesShort = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        /// <summary>
        /// The X and Y position arrays for each face hold one entry each, 1 and 0.
        /// </summary>
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] FlapFaceFramesShort = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Every tuning getter here ignores levelId, so GetBodyWidth(1) and GetBodyWidth(50) both
        /// give 100, and GetAttackAtkValue gives 10 at any level.
        /// </summary>
        public static float GetAttackAtkValue(int levelId) => 10f;
        public static int GetBodyWidth(int levelId) => 100;
        public static float GetOnHitFixedCounterSpeedFactor(int levelId) => 100f;
        public static float GetOnHitImpactEnergyLoseSpeed(int levelId) => 100f;
        public static float GetThrowSpeed(int levelId) => 100f;
        public static float GetThrowSpeedMax(int levelId) => 100f;
        public static float GetThrowSpeedMin(int levelId) => 100f;
        /// <summary>
        /// Hit-idle and normal-idle each have two frame arrays with the same four points, and
        /// one-entry forever and seq path arrays.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] HIT_IDLE_01 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] NORMAL_IDLE_01 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
