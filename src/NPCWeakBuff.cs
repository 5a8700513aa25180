/*
 * Weakens an NPC for a duration. Begin spawns a weak particle effect and, unless sound is muted, a
 * debuff sound. Each OnUpdate writes m_WeakValue into jql.obz and keeps the effect 200 units above
 * the NPC. End resets obz to 0, stops the emitter and destroys the sound. A tick where the NPC
 * check is true calls __n68aa2e2ee5dff96e3355e6c7 instead.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCWeakBuff : BaseNPCBuff
    {
        private float m_WeakValue;
        protected Transform m_EffectTransform;
        protected AudioSource m_SoundSource;

        public NPCWeakBuff(BaseNPC npc, float value, float duration) : base(duration, npc, 10)
        {
            this.m_WeakValue = value;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            GameObject buffEffectPrefab = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/WeakParticle")) as GameObject;
            buffEffectPrefab.renderer.materials[0].renderQueue = 3100;
            this.m_EffectTransform = buffEffectPrefab.transform;
            if (!AudioGeneralLogicV2.IsSoundMute())
            {
                this.m_SoundSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/WeaponEffect/Debuff")) as GameObject).GetComponent<AudioSource>();
                this.m_SoundSource.loop = false;
                this.m_SoundSource.Play();
            }
        }

        protected override void OnUpdate()
        {
            if (this.jql.__n6deee4c736ca38568070d985())
            {
                this.__n68aa2e2ee5dff96e3355e6c7();
                return;
            }
            // The value is written on every tick, so any other change to obz during the buff is
            // replaced on the next frame.
            this.jql.obz = this.m_WeakValue;
            if (this.m_EffectTransform)
            {
                this.m_EffectTransform.position = this.jql.apiw().position + new Vector3(0f, 200f, -5f);
            }
        }

        public override void End()
        {
            this.jql.obz = 0f;
            if (this.m_EffectTransform)
            {
                // Emission stops here, but the effect object itself is not destroyed.
                this.m_EffectTransform.gameObject.particleEmitter.emit = false;
            }
            if (this.m_SoundSource)
            {
                UnityEngine.Object.Destroy(this.m_SoundSource.gameObject);
            }
        }

        #endregion
    }
}
