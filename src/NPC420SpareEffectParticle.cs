/*
 * Runs a pooled particle-only effect that is set up with 3.5 s. Its OnUpdate does nothing, so this
 * class never advances the countdown. Deactivate parks the instance, rewinds the prefab's particle
 * time and stops the particles so the effect can be reused.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC420SpareEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Ctor
        public NPC420SpareEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 3.5f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
        }
        #endregion Ctor

        /// <summary>
        /// Left empty, so the countdown is not decremented while the effect is active.
        /// </summary>
        public override void OnUpdate()
        {
        }

        public override void Deactivate()
        {
            // A second Deactivate without a new activation throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
        }
    }
}
