/*
 * Runs a pooled boss spear-stab effect whose skinned mesh fades once a countdown drops to 0.1. The
 * constructor looks up the "BossStabEffect_Skin" child for the flasher. OnUpdate advances the
 * countdown and drives the flasher, and Deactivate parks, rewinds and stops the effect for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BossSpearEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// Used both as the flasher's third argument and as the countdown threshold in OnUpdate.
        /// </summary>
        private const float CACHE_TIME_SEC = 0.1f;
        private const float LIFETIME_SEC = 1.0f;
        #endregion

        #region Fields

        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public BossSpearEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 0.2f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.Find("BossStabEffect_Skin").GetComponent<SkinnedMeshRenderer>(),
                ParticleData.BOSS_SPEAR_FADE_COLOR,
                CACHE_TIME_SEC,
                LIFETIME_SEC,
                0f,
                2,
                null,
                0f,
                true);
        }
        #endregion Ctor

        public override void OnUpdate()
        {
            if (this.enabled)
            {
                m_cachedTimeSec -= Time.deltaTime;
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    // This is checked every frame, so the flash restarts after finishing for as
                    // long as the countdown stays at or below 0.1.
                    if (!this.m_fadeFlasher.IsFlashing())
                    {
                        this.m_fadeFlasher.StartFlash(1);
                    }
                }
                this.m_fadeFlasher.OnUpdate();
            }
        }

        public override void Deactivate()
        {
            // Calling this on an already inactive effect throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Rewinds the prefab's particle time so a reused effect starts from the beginning.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
        }
    }
}
