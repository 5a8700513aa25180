/*
 * Plays a pooled container explosion at 1.6 times normal speed and flashes its first child
 * renderer once a countdown reaches 1.25. The constructor scales the particle speed and the
 * countdown by the same factor so the flash timing matches the faster animation. OnUpdate drives
 * the countdown and flasher, and Deactivate parks and rewinds the effect.
 */
using UnityEngine;

namespace QuavaVan
{
    public class ContainerExplodeEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 1.25f;
        private const float PLAY_SPEED = 1.6f;
        #endregion

        #region Fields
        protected Flasher m_freFlasher;

        #endregion Fields

        #region Ctor
        public ContainerExplodeEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 0.65f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = PLAY_SPEED;
            // Example: a 2 s countdown becomes 1.25 s, which already equals the threshold, so the
            // flash would start on the first update.
            m_cachedTimeSec /= PLAY_SPEED;

            this.m_freFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.CONTAINER_EXPLODE_FLASH_COLOR,
                0.5f,
                1f,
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
                // With a threshold this high, the flash begins right after activation whenever the
                // scaled countdown is already at or below 1.25.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_freFlasher.IsFlashing())
                    {
                        this.m_freFlasher.StartFlash(1);
                    }
                }
                this.m_freFlasher.OnUpdate();
            }
        }

        public override void Deactivate()
        {
            if (!this.enabled)
            {
                // Throws if the effect is already inactive.
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Rewinds the prefab's particle time so a reused explosion starts from its first
            // frame.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_freFlasher.Stop();
        }
    }
}
