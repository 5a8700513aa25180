/*
 * Holds the NPC 80 enemy's tuning. Its getters are named for hp, defense, cooldowns, damage,
 * distances and durations, and each ignores its level or index argument and returns a constant.
 * Its frame sets and one-entry position arrays match the other enemy data classes here. Three
 * flash colors complete it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 80 enemy.</summary>
    public static class NPC_80_Data
    {
        /// <summary>
        /// The flash colors are plain static fields, not readonly, so any code can reassign one and
        /// every reader sees the new color; each starts as white.
        /// </summary>
        public static Color AshFlashColor = Color.white;
        /// <summary>
        /// Index 0 is (0,0), index 1 is (1,0), index 2 is (0,1) and index 3 is (1,1).
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static float GetActivateTime(int p0) => 1f;
        /// <summary>
        /// Every level gets 100 because the level is not read, so hp does not grow with level here.
        /// </summary>
        public static float GetBaseHP(int level) => 100f;
        public static float GetBasicAttackDamagePercent(int level) => 10f;
        public static float GetClawCD(int p0) => 1f;
        public static float GetCoverDist(int level) => 100f;
        public static float GetDefense(int level) => 1f;
        public static float GetFarAttackFlyingSpeed(int level) => 10f;
        public static float GetFireCD(int p0) => 1f;
        public static float GetSwirlCD(int p0) => 1f;
        public static float GetSwirlDamage(int p0) => 10f;
        public static float GetSwirlDuration(int level) => 1f;
        public static float GetThunderCD(int p0) => 1f;
        public static float GetThunderWarningRadius(int level) => 100f;
        public static float haz(int p0) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static Color SwirlFlashColor = Color.white;
        public static Color ThunderFlashColor = Color.white;
    }
}
