/*
 * Runs a pooled placement effect that briefly flashes its first child renderer toward white with
 * zero alpha once a countdown reaches 0.2. The base is set up with 4 s. The flasher takes its
 * timing from this file's own constants. OnUpdate drives the countdown and flasher, and Deactivate
 * parks, rewinds and stops the effect.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420PlaceEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// Passed as the flasher's third argument and used as the OnUpdate threshold.
        /// </summary>
        private const float CACHE_TIME_SEC = 0.2f;
        private const float FLASH_LIFETIME = 0.1f;
        private const float FLASH_DELAY_TIME = 0.1f;
        private const int FLASH_TIMES = 1;
        private const float LIFETIME_SEC = 1f;
        private static readonly Color FLASH_COLOR = new Color(1f, 1f, 1f, 0f);
        #endregion

        #region Fields
        protected Flasher m_colorFlasher;

        #endregion Fields

        #region Ctor
        public NPC420PlaceEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 4f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            // Built from the cache, lifetime and delay constants, in that order.
            this.m_colorFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                FLASH_COLOR,
                CACHE_TIME_SEC,
                FLASH_LIFETIME,
                FLASH_DELAY_TIME,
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
                // If the countdown starts at 4 s, the flash becomes due after about 3.8 s, and it
                // restarts after each finish while the countdown stays at or below 0.2.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_colorFlasher.IsFlashing())
                    {
                        this.m_colorFlasher.StartFlash(1);
                    }
                }
                this.m_colorFlasher.OnUpdate();
            }
        }

        public override void Deactivate()
        {
            if (!this.enabled)
            {
                // Throws on a second deactivation.
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_colorFlasher.Stop();
        }
    }
}
