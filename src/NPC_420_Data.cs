/*
 * Holds the NPC 420 boss's static numbers: its HP and attack, the damage of each weapon and of the
 * stones its big shot places, stone HP, throw timing, and one face set per weapon or position. No
 * member keeps state. Each getter returns a constant and ignores its id or mLevel. The same
 * three-part shape repeats for every face set, which lets code treat the sets alike.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>Tuning and face frames of the NPC 420 enemy.</summary>
    public static class NPC_420_Data
    {
        public static float apfg(int p0) => 1f;
        public static readonly Vector2[] DieFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] DieFacePositionsX = new float[] { 1f };
        public static readonly int[] DieFacePositionsY = new int[] { 0 };
        /// <summary>
        /// Each face comes as a triple. A holds the four corners (0,0), (1,0), (0,1) and (1,1). B
        /// holds a single float 1, and C holds a single int 0. Bottom, catapult, center, cube,
        /// cutter, gatling, left, pistol, right and top all follow this shape.
        /// </summary>
        public static readonly Vector2[] FaceBottomA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceBottomB = new float[] { 1f };
        public static readonly int[] FaceBottomC = new int[] { 0 };
        public static readonly Vector2[] FaceCatapultA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceCatapultB = new float[] { 1f };
        public static readonly int[] FaceCatapultC = new int[] { 0 };
        public static readonly Vector2[] FaceCenterA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceCenterB = new float[] { 1f };
        public static readonly int[] FaceCenterC = new int[] { 0 };
        public static readonly Vector2[] FaceCubeA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceCubeB = new float[] { 1f };
        public static readonly int[] FaceCubeC = new int[] { 0 };
        public static readonly Vector2[] FaceCutterA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceCutterB = new float[] { 1f };
        public static readonly int[] FaceCutterC = new int[] { 0 };
        public static readonly Vector2[] FaceGatlingA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceGatlingB = new float[] { 1f };
        public static readonly int[] FaceGatlingC = new int[] { 0 };
        /// <summary>
        /// The Left, Right, Top and Bottom sets share their names with the four spawn spots that
        /// NPC_420_AI's StoneIds stand for. They are separate tables with the same contents.
        /// </summary>
        public static readonly Vector2[] FaceLeftA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceLeftB = new float[] { 1f };
        public static readonly int[] FaceLeftC = new int[] { 0 };
        public static readonly Vector2[] FacePistolA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FacePistolB = new float[] { 1f };
        public static readonly int[] FacePistolC = new int[] { 0 };
        public static readonly Vector2[] FaceRightA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceRightB = new float[] { 1f };
        public static readonly int[] FaceRightC = new int[] { 0 };
        public static readonly Vector2[] FaceTopA = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FaceTopB = new float[] { 1f };
        public static readonly int[] FaceTopC = new int[] { 0 };
        public static readonly Vector2[] FlapFaceFrames = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] FlapFacePositionsX = new float[] { 1f };
        public static readonly int[] FlapFacePositionsY = new int[] { 0 };
        public static float foy(int p0) => 1f;
        /// <summary>
        /// GetAttack, GetGatlingNum and GetHp take an id and the rest take mLevel, but none reads
        /// its argument. Attack is 10, gatling count is 1 and HP is 100.
        /// </summary>
        public static float GetAttack(int id) => 10f;
        public static float GetBigShotDamage(int mLevel) => 10f;
        public static float GetCollideDamage(int mLevel) => 10f;
        /// <summary>
        /// GetGatlingNum is the only getter that returns an int, so callers can use it directly as
        /// a count without rounding.
        /// </summary>
        public static int GetGatlingNum(int id) => 1;
        public static float GetHp(int id) => 100f;
        /// <summary>
        /// Every damage getter from here to GetStoneDamage returns 10 at any level. This covers ice
        /// gas, ice spear, pistol, place, shotgun and stone, so each of these hits is as strong as
        /// GetBigShotDamage and GetCollideDamage.
        /// </summary>
        public static float GetIceGasDamage(int mLevel) => 10f;
        public static float GetIceSpearDamage(int mLevel) => 10f;
        public static float GetPistolDamage(int mLevel) => 10f;
        public static float GetPlaceDamage(int mLevel) => 10f;
        public static float GetShotgunDamage(int mLevel) => 10f;
        public static float GetStoneDamage(int mLevel) => 10f;
        /// <summary>
        /// A stone has 100 HP, the same as the boss's GetHp. For example, five hits of any weapon's
        /// 10 damage leave it at 50.
        /// </summary>
        public static float GetStoneHp(int mLevel) => 100f;
        /// <summary>
        /// Throw delay and throw interval are both 1 at every level.
        /// </summary>
        public static float GetThrowDelay(int mLevel) => 1f;
        public static float GetThrowInterval(int mLevel) => 1f;
        /// <summary>
        /// The idle tables repeat the shape used by the die, flap and face sets.
        /// </summary>
        public static readonly Vector2[] HIT_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] HIT_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] HIT_IDLE_SEQ_PATH_00 = new int[] { 0 };
        public static readonly Vector2[] NORMAL_IDLE_00 = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
        public static readonly float[] NORMAL_IDLE_FOREVER_PATH_00 = new float[] { 1f };
        public static readonly int[] NORMAL_IDLE_SEQ_PATH_00 = new int[] { 0 };
    }
}
