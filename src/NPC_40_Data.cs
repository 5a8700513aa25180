/*
 * Gives the NPC 40 enemy its movement, health and attack numbers and its face-animation tables as
 * static members with no state. Every getter ignores its level or id argument and returns a fixed
 * value. A caller therefore sees no difference between levels, and an out-of-range level needs no
 * check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 40 enemy.</summary>
    public static class NPC_40_Data
    {
        public static float apfe(int p0) => 1f;
        /// <summary>
        /// The die, flap, hit-idle and normal-idle sets each pair a four-corner Vector2 table with
        /// two one-entry arrays. One array is float and the other is int.
        /// </summary>
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        public static float fgi(int p0) => 1f;
        public static float fgj(int p0) => 1f;
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// Dizzy max and max HP are both 100, run and walk speed are both 66, attack speed is 1 and
        /// attack power is 10, at every level. Because the run speed equals the walk speed,
        /// switching between them changes nothing.
        /// </summary>
        public static float getDizzyMax(int level) => 100f;
        public static float getMaxRunSpeed(int level) => 66f;
        public static float getWalkSpeed(int level) => 66f;
        public static float getMaxHp(int level) => 100f;
        public static float getAttackSpeed(int level) => 1f;
        public static float getAttackPower(int level) => 10f;
    }
}
