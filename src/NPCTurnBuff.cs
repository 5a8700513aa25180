/*
 * Puts an NPC into a summoned state for a duration, marked hidden from construction. Begin calls
 * jql.__ne7d8059f4dab08d0644e81d8, resizes the hit box with the given distance and height,
 * attaches a summon effect from arns().apau and plays a summon sound. OnUpdate runs only while
 * that effect is attached: it counts down an attack timer and detaches the effect once the NPC
 * check __n6deee4c736ca38568070d985 is true. End hands any remaining effect back through
 * arns().pl, spawns the pn effect and plays the abandon sound.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCTurnBuff : BaseNPCBuff
    {
        protected bool m_HasEffect;
        protected float m_HitBoxDistance;
        protected float m_HitBoxHeight;
        protected float m_AttackTimer;
        protected NPCSummonedEffectParticle m_SummonEffect;
        protected AudioSource m_SoundSource;

        public NPCTurnBuff(BaseNPC npc, float duration, bool argHasEffect, float argHitBoxDistance, float argHitBoxHeight) : base(duration, npc, 5)
        {
            this.m_HasEffect = argHasEffect;
            this.m_HitBoxDistance = argHitBoxDistance;
            this.m_HitBoxHeight = argHitBoxHeight;
            this.SetHidden(true);
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            this.jql.__ne7d8059f4dab08d0644e81d8();
            this.jql.__n66ccdeadef729277d7d3d36f(this.m_HitBoxDistance, this.m_HitBoxHeight);
            this.m_SummonEffect = MonoBasicLevel.levelManager.arns().apau(this.jql.apiw());
            if (this.m_SummonEffect != null)
            {
                this.m_SummonEffect.__n2b4c342f5433ebe591a1da77().localPosition = NPCData.apcv(this.jql.__ndbc1b4c900ffe48d575b5da5());
            }
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.m_SoundSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/Summon")) as GameObject).GetComponent<AudioSource>();
                this.m_SoundSource.loop = false;
                this.m_SoundSource.Play();
            }
            // Once the timer drops below zero, every later tick with the effect still attached
            // builds and applies another attack.
            this.m_AttackTimer = 80f;
        }

        protected override void OnUpdate()
        {
            if (this.m_SummonEffect == null)
            {
                return;
            }
            this.m_AttackTimer -= Time.deltaTime;
            if (this.m_AttackTimer < 0f)
            {
                BasicPlayer basePlayer = MonoBasicLevel.levelManager.arnk();
                // The attack is credited to the player from levelManager.arnk with a base damage
                // of 1 and passes through DataLogicV2.abif before it is applied.
                AttackData attackData = DataLogicV2.abif(new AttackData(basePlayer, 1f, !this.jql.__n1f18d650d205d71d934c3646(), false, 0f, 0f, AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.Weapon, AttackData.AttackRange.Middle, AttackData.AttackMode.Single, AttackData.AttackLevel.Bomb));
                bool flag = this.jql.__nccbc7e295b64b8522d1a9776(basePlayer, attackData);
            }
            // If the child is found, detaching clears m_SummonEffect, so later ticks return at the
            // first check; if it is not found, this check repeats on the next tick.
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                this.DetachSummonEffect();
                return;
            }
        }

        protected void DetachSummonEffect()
        {
            // Only a child with this exact name is detached; when none is found, m_SummonEffect
            // stays set and End handles it.
            Transform transform = this.jql.apiw().Find("SummonNPCEffect(Clone)(Clone)");
            if (transform)
            {
                // Moving the effect up to the NPC's parent keeps it in the scene while it plays
                // its disappear step.
                transform.parent = transform.parent.parent;
                this.m_SummonEffect.BeginDisappear();
                this.m_SummonEffect = null;
            }
        }

        public override void End()
        {
            if (this.m_SummonEffect != null)
            {
                // The effect is unparented first if it is still under the NPC, and then handed
                // back with 30.
                if (this.m_SummonEffect.__n2b4c342f5433ebe591a1da77().parent == this.jql.apiw())
                {
                    this.m_SummonEffect.__n2b4c342f5433ebe591a1da77().parent = this.m_SummonEffect.__n2b4c342f5433ebe591a1da77().parent.parent;
                }
                MonoBasicLevel.levelManager.arns().pl(30, this.m_SummonEffect);
                this.m_SummonEffect = null;
            }
            MonoBasicLevel.levelManager.arns().pn(this.jql.__nbd4fc42a21f1f860a1030e6e());
            AudioSource audioSrc = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/Player/Weapons/ThrowAbandon")) as GameObject).GetComponent<AudioSource>();
            audioSrc.loop = false;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                audioSrc.Play();
                UnityEngine.Object.Destroy(audioSrc.gameObject, audioSrc.clip.length);
            }
            if (this.m_SoundSource)
            {
                UnityEngine.Object.Destroy(this.m_SoundSource.gameObject);
            }
        }

        #endregion

        public bool HasEffect()
        {
            return this.m_HasEffect;
        }
    }
}
