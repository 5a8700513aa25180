/*
 * Runs a pooled freezing-smoke effect that fades its first child renderer once a countdown reaches
 * 1 s. The base is set up with 1.3 s. An extra Activate overload lets callers size the instance on
 * each use. OnUpdate drives the countdown and flasher, and Deactivate parks, rewinds and stops the
 * effect.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FreezeSmokeEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        /// <summary>
        /// Shared by the flasher and the OnUpdate threshold.
        /// </summary>
        private const float CACHE_TIME_SEC = 1f;
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public FreezeSmokeEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 1.3f), instanceID, allocateId)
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
                // If the countdown starts at 1.3 s, the fade begins after about 0.3 s, roughly 18
                // frames at 60 fps, and restarts each time it finishes while the countdown stays
                // low.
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
                // A second Deactivate without a new activation throws.
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher.Stop();
        }

        /// <summary>
        /// Applies the scale after base.Activate, so it replaces whatever scale base activation
        /// left on the instance.
        /// </summary>
        public void Activate(Vector3 position, bool isFacingLeft, Vector3 scale)
        {
            base.Activate(position, isFacingLeft);
            this.instance.localScale = scale;
        }
    }
}
