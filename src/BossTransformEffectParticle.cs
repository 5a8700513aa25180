/*
 * Runs a pooled boss transform effect that fades its first child renderer through a single flasher
 * once a countdown reaches 0.5. The base and the flasher both use the 1 s lifetime. OnUpdate
 * drives the countdown and flasher each frame, and Deactivate parks, rewinds and stops the effect
 * for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BossTransformEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 0.5f;
        private const float LIFETIME_SEC = 1.0f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        #endregion Fields

        #region Ctor
        public BossTransformEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, LIFETIME_SEC), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.BOSS_TRANSFORM_FADE_COLOR,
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
                // If the countdown starts at 1 s, the fade begins after 0.5 s, about 30 frames at
                // 60 fps; a finished flash restarts while the countdown stays low.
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
