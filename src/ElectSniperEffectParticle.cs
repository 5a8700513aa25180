/*
 * Runs a pooled electric sniper effect that fades its first child renderer once a countdown drops
 * to 1 s. Unlike most of these effects, it is built with the plain base constructor. OnUpdate
 * drives the countdown and the flasher each frame, and Deactivate parks, rewinds and stops the
 * effect so it can be reused.
 */
using UnityEngine;

namespace QuavaVan
{
    public class ElectSniperEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 1f;
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_ElectSniperFadeFlasher;

        #endregion Fields

        #region Ctor
        public ElectSniperEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(owner, instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_ElectSniperFadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.ELECT_SNIPER_FADE_COLOR,
                0.8f,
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
                // If the countdown is already 1 s or less when the effect is enabled, the flash
                // starts on the first update and restarts whenever it finishes.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_ElectSniperFadeFlasher.IsFlashing())
                    {
                        this.m_ElectSniperFadeFlasher.StartFlash(1);
                    }
                }
                this.m_ElectSniperFadeFlasher.OnUpdate();
            }
        }

        public override void Deactivate()
        {
            // Calling this on an inactive effect throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Resets the prefab's particle time so a reused effect begins from its first frame.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_ElectSniperFadeFlasher.Stop();
        }
    }
}
