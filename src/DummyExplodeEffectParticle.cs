/*
 * Runs a pooled explosion effect that fades its first child renderer through one flasher with the
 * shared fade color. The base and the flasher both use the 1 s lifetime. OnUpdate starts the fade
 * once the countdown reaches 1 s, and Deactivate parks, rewinds and stops the effect for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class DummyExplodeEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// Shared by the flasher and the OnUpdate threshold; if the countdown starts at 1 s or
        /// less, the flash starts on the very first update.
        /// </summary>
        private const float CACHE_TIME_SEC = 1f;
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public DummyExplodeEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, LIFETIME_SEC), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.FADE_COLOR,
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
                    // Checked every frame, so a finished flash restarts while the countdown stays
                    // at or below 1.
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
            // Throws on a second deactivation.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            // Rewinds the prefab's particle time so the next activation replays from the start.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
        }
    }
}
