/*
 * Runs a pooled boss swirl effect that fades its first child renderer through one flasher once a
 * countdown reaches 0.33. The base is set up with 1.5 s, while the flasher gets 1 s. OnUpdate
 * drives the countdown and flasher, and Deactivate parks, rewinds and stops the effect for its
 * next use.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BossSwirlEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 0.33f;
        private const float LIFETIME_SEC = 1.0f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public BossSwirlEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 1.5f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.BOSS_SWIRL_FADE_COLOR,
                0.34f,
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
                // If the countdown starts at 1.5 s, the flash begins after about 1.17 s; a
                // finished flash restarts for as long as the threshold still holds.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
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
            // Calling this on an inactive effect throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Resets the prefab's particle time so a reused effect starts from its first frame.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
        }
    }
}
