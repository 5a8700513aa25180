/*
 * Runs a pooled fire-smoke effect that fades its first child renderer once a countdown reaches
 * 0.334. The base is set up with 0.6 s, while the flasher gets 1 s. OnUpdate drives the countdown
 * and flasher each frame, and Deactivate parks, rewinds and stops the effect for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC270FireSmokeParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// Shared by the flasher's third argument and the OnUpdate threshold.
        /// </summary>
        private const float CACHE_TIME_SEC = 0.334f;
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public NPC270FireSmokeParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 0.6f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.NPC270_FIRE_SMOKE_FADE_COLOR,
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
                // If the countdown starts at 0.6 s, the fade begins after about 0.27 s, and it
                // restarts after each finish while the countdown stays low.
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
            if (!this.enabled)
            {
                // Throws on a second deactivation.
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
        }
    }
}
