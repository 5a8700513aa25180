/*
 * Slows an NPC for a duration and shows one of three visuals chosen by the effect type passed in:
 * a slow particle, an astrict effect or a fear effect. Each OnUpdate recomputes jql.obu from
 * m_SlowRatio. End sets obu back to 1 and winds down the visual in a way that depends on the type.
 * An effect type outside 0 to 2 gets no visual.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPCSlowBuff : BaseNPCBuff
    {
        public const int k_EffectSlow = 0;
        public const int k_EffectAstrict = 1;
        public const int k_EffectFear = 2;
        private float m_SlowRatio;
        private int m_EffectType;
        protected GameObject m_Effect;

        public NPCSlowBuff(BaseNPC npc, float argValue, float duration, int value) : base(duration, npc, 2)
        {
            this.m_SlowRatio = argValue;
            this.m_EffectType = value;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            // The slow particle is parented to the NPC transform with a local offset, so it
            // follows the NPC without per-tick updates.
            if (this.m_EffectType == k_EffectSlow)
            {
                this.m_Effect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/SlowNPCParticle")) as GameObject;
                this.m_Effect.renderer.materials[0].renderQueue = 3100;
                this.m_Effect.transform.parent = this.jql.apiw();
                this.m_Effect.transform.localPosition = new Vector3(0f, 0f, -5f);
            }
            else if (this.m_EffectType == k_EffectAstrict)
            {
                // An astrict effect already on the NPC is reused instead of spawning a second one.
                Transform astrictEffect = this.jql.apiw().Find("AstrictEffect");
                if (astrictEffect != null)
                {
                    this.m_Effect = astrictEffect.gameObject;
                    if (!this.IsHidden())
                    {
                        // Animator state 2 is set only when the buff isn't hidden, and End sets
                        // state 1 under the same check.
                        this.m_Effect.GetComponent<Animator>().SetInteger("state", 2);
                    }
                }
                else
                {
                    this.m_Effect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Particle/AstrictEffect")) as GameObject;
                    this.m_Effect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                    this.m_Effect.transform.position = this.jql.apiw().position + new Vector3(0f, 77f, -5f);
                    this.m_Effect.transform.parent = this.jql.apiw();
                    // Naming the clone AstrictEffect lets a later application find and reuse it
                    // through the Find above.
                    this.m_Effect.name = "AstrictEffect";
                }
            }
            else if (this.m_EffectType == k_EffectFear)
            {
                this.m_Effect = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/fear")) as GameObject;
                this.m_Effect.renderer.materials[0].renderQueue = 3110;
                this.m_Effect.transform.Find("fear1").renderer.materials[0].renderQueue = 3110;
                this.m_Effect.transform.parent = this.jql.apiw();
                this.m_Effect.transform.localPosition = new Vector3(0f, 80f, -5f);
            }
        }

        protected override void OnUpdate()
        {
            // For example, with an m_SlowRatio of 0.4 and NPCData.cbl returning 1, obu becomes
            // 0.6; a ratio of 1 with the same factor gives 0.
            this.jql.obu = 1f - this.m_SlowRatio * NPCData.cbl(MonoBasicLevel.levelManager.aroz(), this.jql.ogc((List<int>)null));
        }

        public override void End()
        {
            this.jql.obu = 1f;
            if (this.m_EffectType == k_EffectSlow)
            {
                this.m_Effect.particleEmitter.emit = false;
            }
            else if (this.m_EffectType == k_EffectAstrict)
            {
                // The astrict effect is left on the NPC rather than destroyed, which is what
                // allows Begin to reuse it.
                if (this.m_Effect != null)
                {
                    if (!this.IsHidden())
                    {
                        this.m_Effect.GetComponent<Animator>().SetInteger("state", 1);
                    }
                }
            }
            else if (this.m_EffectType == k_EffectFear)
            {
                this.m_Effect.particleSystem.Stop();
                // The one-second delay gives fear particles already emitted time to play out after
                // Stop.
                UnityEngine.Object.Destroy(this.m_Effect, 1f);
            }
        }

        #endregion

        public int GetEffectType()
        {
            return this.m_EffectType;
        }
    }
}
