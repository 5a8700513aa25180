/*
 * Plays a pooled spear-throw effect whose particle systems start stopped. Its "GungnirRoot/Wake"
 * child particle system is held back and started 0.1 s after each activation, aimed by facing. The
 * constructor raises the wake renderers' draw order, then hides and silences the wake. OnUpdate
 * counts down the wait and then starts the wake, Activate sets the wake angle and rearms the wait,
 * and Deactivate hides and stops the wake again.
 */
using UnityEngine;

namespace QuavaVan
{
    public class GungnirEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_gungnirFadeFlasher;

        #endregion Fields

        private Transform m_gungnirSoundEffects;
        private float m_gungnirSoundEffectsPlayWaitRemainSec = 0.1f;

        #region Ctor
        public GungnirEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 0.5f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            m_particleSystems.Stop();

            this.m_gungnirSoundEffects = instance.Find("GungnirRoot/Wake");
            // The true flag includes inactive children, and the Wake transform itself, in the
            // search.
            foreach (Transform decal in instance.Find("GungnirRoot/Wake").transform.GetComponentsInChildren(typeof(Transform), true))
            {
                // Queue 3100 comes after Unity's default transparent queue of 3000, so these first
                // materials draw after ordinary transparent objects.
                if (decal) decal.renderer.materials[0].renderQueue = 3100;
            }
            // The wake stays inactive with zero emission until OnUpdate's delay runs out.
            m_gungnirSoundEffects.gameObject.SetActive(false);
            m_gungnirSoundEffects.particleSystem.emissionRate = 0;
            m_gungnirSoundEffects.particleSystem.Stop();
        }
        #endregion Ctor

        public override void OnUpdate()
        {
            if (this.enabled)
            {
                m_cachedTimeSec -= Time.deltaTime;

                // At 60 fps the 0.1 s wait lasts about 6 frames.
                if (m_gungnirSoundEffectsPlayWaitRemainSec > 0)
                {
                    m_gungnirSoundEffectsPlayWaitRemainSec -= Time.deltaTime;
                }
                else if (!m_gungnirSoundEffects.particleSystem.isPlaying)
                {
                    // The isPlaying check repeats every frame, so the wake is cleared and
                    // restarted whenever it stops while the effect is enabled.
                    m_gungnirSoundEffects.gameObject.SetActive(true);
                    m_gungnirSoundEffects.particleSystem.Clear(true);
                    m_gungnirSoundEffects.particleSystem.emissionRate = 0.02f;
                    m_gungnirSoundEffects.particleSystem.Play();
                }
            }
        }

        public override void Activate(Vector3 position, bool isFacingLeft)
        {
            base.Activate(position, isFacingLeft);

            // Uses 27° when facing right and its mirror, 153° (180 − 27), when facing left,
            // converted to radians.
            this.m_gungnirSoundEffects.particleSystem.startRotation = (isFacingLeft ? 153 : 27) * Mathf.Deg2Rad;
            // Rearms the delay so every activation waits 0.1 s before the wake starts.
            m_gungnirSoundEffectsPlayWaitRemainSec = 0.1f;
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
            // Rewinds the prefab's particle time so the next throw replays from its first frame.
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0f;
            m_particleSystems.Stop();

            m_gungnirSoundEffects.gameObject.SetActive(false);
            m_gungnirSoundEffects.particleSystem.emissionRate = 0f;
            m_gungnirSoundEffects.particleSystem.Stop();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
