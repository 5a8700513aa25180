/*
 * Applies a lure effect to an NPC for a set time. Begin spawns a particle effect and, unless sound
 * is muted, a one-shot debuff sound. Each OnUpdate pushes m_LureValue into jql.ogc and keeps the
 * effect floating above the NPC, and End clears the value with ogc(0f) and removes the effect and
 * sound. On a tick where jql.__n6deee4c736ca38568070d985() is true, the buff calls
 * __n68aa2e2ee5dff96e3355e6c7 instead of applying the value.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCLureBuff : BaseNPCBuff
    {
        private float m_LureValue;
        protected Transform m_EffectTransform;
        protected AudioSource m_SoundSource;

        public NPCLureBuff(BaseNPC npc, float argValue, float duration) : base(duration, npc, 48)
        {
            this.m_LureValue = argValue;
        }

        #region implemented abstract members of BaseBuff

        public override void Begin()
        {
            GameObject buffEffectPrefab = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Temptation")) as GameObject;
            // The root renderer and the Temptation1 child both get queue 3110, so the two parts
            // sort together.
            buffEffectPrefab.renderer.materials[0].renderQueue = 3110;
            buffEffectPrefab.transform.Find("Temptation1").renderer.materials[0].renderQueue = 3110;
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
            // The value is reapplied on every tick rather than once, and End sets it back to zero.
            this.jql.ogc(this.m_LureValue);
            if (this.m_EffectTransform)
            {
                this.m_EffectTransform.position = this.jql.apiw().position + new Vector3(0f, 70f, -5f);
            }
        }

        public override void End()
        {
            this.jql.ogc(0f);
            if (this.m_EffectTransform)
            {
                this.m_EffectTransform.particleSystem.Stop();
                // Stopping first and destroying a second later gives particles already emitted
                // time to play out.
                UnityEngine.Object.Destroy(this.m_EffectTransform.gameObject, 1f);
            }
            if (this.m_SoundSource)
            {
                UnityEngine.Object.Destroy(this.m_SoundSource.gameObject);
            }
        }

        #endregion
    }
}
