/*
 * Runs a pooled ground placement effect that consists only of its particle prefab, with no
 * flasher. The base is set up with 1.25 s. OnUpdate just advances the countdown, and Deactivate
 * parks, rewinds and stops the particles for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420PlaceGroundEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Ctor
        public NPC420PlaceGroundEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 1.25f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;
        }
        #endregion Ctor

        public override void OnUpdate()
        {
            if (this.enabled)
            {
                // Keeps m_cachedTimeSec in step with elapsed time, although this class never reads
                // it itself.
                m_cachedTimeSec -= Time.deltaTime;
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
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
        }
    }
}
