/*
 * Shows a clock mark over an NPC that a player can trigger once to set off a time-stop explosion.
 * The mark is created in the constructor rather than in Begin. Each OnUpdate keeps the mark above
 * the NPC and spins the clock hands while the animator is in TimeStop_Loop, and End destroys it.
 * Trigger builds the explosion with m_AttackRatio, copies m_StopDuration into its kpw field and
 * fires the animator's Stop trigger.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPCTimeStopMarkBuff : BaseNPCBuff
    {
        private GameObject m_Mark;
        private Transform m_HourHand;
        private Transform m_MinuteHand;
        private Animator m_Animator;
        private bool m_Triggered;
        private float m_AttackRatio;
        private float m_StopDuration;

        public NPCTimeStopMarkBuff(BaseNPC npc, float duration, float atkRatio, float stopDuration) : base(duration, npc, 72)
        {
            this.m_AttackRatio = atkRatio;
            this.m_StopDuration = stopDuration;
            this.m_Mark = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Pet/Skills/ClockMagic/TimeStopMark")) as GameObject;
            this.m_Animator = this.m_Mark.GetComponent<Animator>();
            ShurikenParticleManager.zl(this.m_Mark.transform, 3100);
            ShurikenParticleManager.SetMaterial(this.m_Mark.transform);
            this.m_HourHand = this.m_Mark.transform.Find("ClockRoot/ClockHour");
            this.m_MinuteHand = this.m_Mark.transform.Find("ClockRoot/ClockMin");
            this.m_Triggered = false;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
        }

        protected override void OnUpdate()
        {
            if (!this.jql.__ne7cf46a078fed4fafd0b5e3a())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
            this.m_Mark.transform.position = this.jql.__nbd4fc42a21f1f860a1030e6e() + new Vector3(0f, 77f, -5f);
            if (this.m_Animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.TimeStop_Loop"))
            {
                // The minute hand gets twelve times the hour hand's amount; at a 0.02 second frame
                // that is -0.6 against -7.2.
                this.m_HourHand.aoqw(-Time.deltaTime * 30f);
                this.m_MinuteHand.aoqw(-Time.deltaTime * 360f);
            }
        }

        public override void End()
        {
            if (this.m_Mark != null)
            {
                UnityEngine.Object.Destroy(this.m_Mark);
            }
        }

        #endregion

        public void Trigger(BasicPlayer player)
        {
            // m_Triggered makes Trigger act at most once per buff, and it is set only after the
            // explosion is created.
            if (this.m_Triggered || this.__nab897fbdedfa502b2d839b6a())
            {
                return;
            }
            // If jql is null, the NPC check fails or player is null, nothing happens and
            // m_Triggered stays false, so a later call can still fire.
            if (this.jql != null && this.jql.__ne7cf46a078fed4fafd0b5e3a() && player != null)
            {
                BaseExplosion baseExplosion = MonoBasicLevel.levelManager.arnr().agvv(this.jql.__nbd4fc42a21f1f860a1030e6e(), player, null, new List<int>
			{
				74
			}, 0f, 0f, this.m_AttackRatio, 0f, 0f, 0f, 0f, 0f, 0.3f, 0f, AttackData.AttackType.Explosion, null);
                baseExplosion.kpw = this.m_StopDuration;
                this.m_Animator.SetTrigger("Stop");
                this.m_Triggered = true;
                MonoBasicLevel.levelManager.arny().agva("Audio/Sound/Pets/Pet_ClockStop", false, true);
            }
        }
    }
}
