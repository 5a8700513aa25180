/*
 * Plays a pooled boss summon effect made of a particle prefab, a skinned body and a rotating
 * summon ground, with body and ground fading through two separate flashers. The constructor
 * replaces the shaders on the ground and light-ground materials, caches the ground transform and
 * builds the flasher pair. OnUpdate counts down, starts each flasher once the countdown reaches
 * 0.5 and spins the ground every frame. Deactivate stops both flashers along with the particles.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BossSummonEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 0.5f;
        private const float LIFETIME_SEC = 1.0f;

        /// <summary>
        /// Amount the ground turns per second of game time; OnUpdate multiplies it by the frame
        /// time.
        /// </summary>
        private const float SUMMON_GROUND_ROATION_SPEED = 90f;
        #endregion

        #region Fields
        protected Flasher[] m_fadeFlasher;

        private Transform m_summonGround;

        #endregion Fields

        #region Ctor
        public BossSummonEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, LIFETIME_SEC), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            (instance.Find("SummonGround").transform.GetComponent<MeshRenderer>().material as Material).shader
                = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            (instance.Find("LightGround").transform.GetComponent<MeshRenderer>().material as Material).shader
                = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");

            // Cached so OnUpdate can rotate the ground without looking it up each frame.
            this.m_summonGround = instance.Find("SummonGround").transform;

            // Index 0 fades the body skin and index 1 fades the summon ground; both use the same
            // color and timing arguments.
            this.m_fadeFlasher = new Flasher[2];
            this.m_fadeFlasher[0] = new Flasher(
                this.instance.Find("BossSummonSkin").GetComponent<SkinnedMeshRenderer>(),
                ParticleData.BOSS_SUMMON_FADE_COLOR,
                0.34f,
                LIFETIME_SEC,
                0f,
                2,
                null,
                0f,
                true);

            this.m_fadeFlasher[1] = new Flasher(
                this.instance.Find("SummonGround").GetComponent<MeshRenderer>(),
                ParticleData.BOSS_SUMMON_FADE_COLOR,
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
                // Each flasher is checked on its own, so either one restarts independently after
                // finishing while the countdown is at or below 0.5.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_fadeFlasher[0].IsFlashing())
                    {
                        this.m_fadeFlasher[0].StartFlash(1);
                    }
                }

                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_fadeFlasher[1].IsFlashing())
                    {
                        this.m_fadeFlasher[1].StartFlash(1);
                    }
                }
                this.m_fadeFlasher[0].OnUpdate();
                this.m_fadeFlasher[1].OnUpdate();

                // At 60 fps this turns the ground about 1.5 per frame, which adds up to 90 per
                // second.
                m_summonGround.localRotate(Time.deltaTime * SUMMON_GROUND_ROATION_SPEED);
            }
        }

        public override void Deactivate()
        {
            // Throws if the effect was already deactivated.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            m_particleSystems[ParticleData.allPrefabs[this.particleDataIndex]].time = 0;
            m_particleSystems.Stop();
            this.m_fadeFlasher[0].Stop();
            this.m_fadeFlasher[1].Stop();
        }
    }
}
