/*
 * Holds the NPC 480 boss's static tuning. It has per-scene getters that each return a constant,
 * KL_ values for hard skin, extra damage and attack faces, railgun extents and face tables. Unlike
 * the readonly tables, the scalar fields are plain static fields. Any code can change them at
 * runtime, and every later reader sees the change.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 480 enemy.</summary>
    public static class NPC_480_Data
    {
        /// <summary>
        /// CONDEM_ATK_DMG_RANGE is a plain static field, not a constant, so writes to it persist
        /// for the rest of the session.
        /// </summary>
        public static float CONDEM_ATK_DMG_RANGE = 10f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>How strongly a face holds against others: a skill's face wins over an idle one.</summary>
        public enum FacePriority { FACE_IDLE_PIORITY, FACE_SKILL_ANIM_PIORITY }
        /// <summary>
        /// The flap and die sets keep the shared shape of four corner points with one-entry X and Y
        /// arrays.
        /// </summary>
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        /// <summary>
        /// The Prp getters take a sceneID, the same kind of value NPC_470's constructor reads. Each
        /// ignores it: damage values return 10, HP values 100, and the time, dps, growth and
        /// upgrade values 1.
        /// </summary>
        public static float GetPrpCondemDamage(int sceneID) => 10f;
        public static float GetPrpHp(int sceneID) => 100f;
        public static float GetPrpParticleAddTimeCondemn(int sceneID) => 1f;
        public static float GetPrpParticleSetTimeAtk(int sceneID) => 10f;
        public static float GetPrpPhantomDamage(int sceneID) => 10f;
        public static float GetPrpPhantomDeadHp(int sceneID) => 100f;
        public static float GetPrpPhantomDeadTime(int sceneID) => 1f;
        public static float GetPrpPhantomDps(int sceneID) => 1f;
        public static float GetPrpRobDamage(int sceneID) => 10f;
        public static float GetPrpStrengthGrowth(int sceneID) => 1f;
        public static float GetPrpStrengthUpgrade(int sceneID) => 1f;
        public static float grx(int p0) => 1f;
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// The hard-skin and extra-damage knobs are mutable. Extra damage rate and rate time are
        /// 10, rate HP is 100 and the hard-skin values are 1.
        /// </summary>
        public static float KL_APerIncHardSkin = 1f;
        public static int KL_AttackCfgID = 10;
        public static float KL_BIncHardSkin = 1f;
        public static float KL_ExtraDamageRate = 10f;
        public static float KL_ExtraDamageRateHp = 100f;
        public static float KL_ExtraDamageRateTime = 10f;
        /// <summary>
        /// The eye and mouth arrays are filled by NPCData.Levels and LevelsInt from one value each.
        /// Their length and layout are set by those helpers, and they run when the class is first
        /// used.
        /// </summary>
        public static readonly float[] KL_EyeAtk1 = NPCData.Levels(1f);
        public static readonly float[] KL_EyeAtk2 = NPCData.Levels(1f);
        public static readonly float[] KL_EyeAtk3 = NPCData.Levels(1f);
        public static readonly float[] KL_EyeSkill3 = NPCData.Levels(1f);
        public static float KL_HardSkinAddTimeBorder = 1f;
        public static float KL_HardSkinIncBreakTime = 1f;
        public static float KL_HardSkinTick = 1f;
        public static float KL_HardSkinWhite = 1f;
        /// <summary>
        /// The head tables reuse the four-corner frame shape, one per attack and for skill 3.
        /// </summary>
        public static readonly Vector2[] KL_HeadAtk1 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] KL_HeadAtk2 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] KL_HeadAtk3 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly Vector2[] KL_HeadSkill3 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly int[] KL_MouthAtk1 = NPCData.LevelsInt(0);
        public static readonly int[] KL_MouthAtk2 = NPCData.LevelsInt(0);
        public static readonly int[] KL_MouthAtk3 = NPCData.LevelsInt(0);
        public static readonly int[] KL_MouthSkill3 = NPCData.LevelsInt(0);
        /// <summary>
        /// This is an int, unlike the other hard-skin values, so it can be added as a whole count.
        /// </summary>
        public static int KL_ParticleAddTimeHardSkin = 1;
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
        /// <summary>
        /// With a half length of 1 on each axis, the full span is 2 along X and 2 along Z.
        /// </summary>
        public static float RAILGUN_HALF_LENGTH_X = 1f;
        public static float RAILGUN_HALF_LENGTH_Z = 1f;
        /// <summary>
        /// This is the only SafeFloat here. The field is not readonly, so it can be replaced as
        /// well as changed through its value.
        /// </summary>
        public static SafeFloat ROB_REDUCE_POWER_RATE = new SafeFloat(10f);
    }
}
