/*
 * Defines a flying NPC that keeps all of NPC320Flight's behaviour and changes only its stats
 * source, NPC_330_Data, and its Monster02 animations.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC330Flight : NPC320Flight
    {
        public NPC330Flight(GameObject cfg, int id, int curPosX, int curPosY, int direction, bool play_audio) : base(cfg, id, curPosX, curPosY, direction, play_audio)
        {
            // kesi_ID is static, so this assignment affects every NPCAutomatic. It also runs only
            // after the base constructor has finished.
            NPCAutomatic.kesi_ID = 538968576;
        }
        /// <summary>
        /// The base constructor calls this through virtual dispatch, before this class's
        /// constructor body runs.
        /// </summary>
        protected override void __naf6e7a8f6997348343d9e0e7()
        {
            this.bodyHp = NPC_330_Data.ebr(MonoBasicLevel.levelManager.aroz());
            this.regulator = new XPer(NPC_330_Data.ebs(MonoBasicLevel.levelManager.aroz()), false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            this.body_clip_start_position = 5f;
            this.endEventT = this.body_clip_start_position - 0.3f + 0.1f;
            this.skillRange = new float[3]
            {
                0.333f,
                0f,
                0f
            };

            this.BornAnim = "Monster02Born";
            this.RunAnim = "Monster02Run";
            this.HitAnim = "Monster02Hit";
            animationMap[BornAnim].wrapMode = WrapMode.Once;
            animationMap[RunAnim].wrapMode = WrapMode.Loop;
            animationMap[RunAnim].speed = 1.75f;
            animationMap[HitAnim].wrapMode = WrapMode.Once;
            bool flag = animationMap.Play(BornAnim);
            this.stateMask = 0;
            this.attackDelay = this.skillRange[0];
        }
    }
}
