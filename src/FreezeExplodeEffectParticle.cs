/*
 * Plays a pooled freeze explosion with a separate ground disc, fading both through two flashers
 * that start together once a countdown reaches 1.25. It also keeps the ground's size tied to a
 * stored detect-area value. Activate reads the value ResizeScale stores, so a resize reaches the
 * ground at the next activation. OnUpdate drives the countdown and both flashers, and Deactivate
 * stops all of it for reuse.
 */
using UnityEngine;

namespace QuavaVan
{
    public class FreezeExplodeEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float CACHE_TIME_SEC = 1.25f;
        private const float LIFETIME_SEC = 1f;
        #endregion

        #region Fields
        protected Flasher m_fadeFlasher;

        /// <summary>
        /// Fades the Ground child's renderer, whose material shader is replaced in the constructor.
        /// </summary>
        protected Flasher m_groundFadeFlasher;

        #endregion Fields

        #region Ctor
        public FreezeExplodeEffectParticle(Transform owner, int instanceID, int allocateId)
            : base(BasePreAnimatedParticle.GetDefaultParams(owner, 0.9f), instanceID, allocateId)
        {
            ParticleData.Prefab prefab = ParticleData.allPrefabs[this.particleDataIndex];

            m_particleSystems[prefab].speed = 1f;
            m_cachedTimeSec /= 1f;

            this.m_fadeFlasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.FREEZE_EXPLODE_FLASH_COLOR,
                0.6f,
                LIFETIME_SEC,
                0f,
                2,
                null,
                0f,
                true);
            (instance.Find("Ground").GetComponent<MeshRenderer>().material as Material).shader
                = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            this.m_groundFadeFlasher = new Flasher(
                this.instance.Find("Ground").GetComponent<MeshRenderer>(),
                ParticleData.FREEZE_GROUND_FLASH_COLOR,
                1.2f,
                1.0f,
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
                // Only the main flasher's state gates the start, so both flashers restart together
                // when it finishes, even if the ground flash is still running.
                if (m_cachedTimeSec <= CACHE_TIME_SEC)
                {
                    if (!this.m_fadeFlasher.IsFlashing())
                    {
                        this.m_fadeFlasher.StartFlash(1);
                        this.m_groundFadeFlasher.StartFlash(1);
                    }
                }
                this.m_fadeFlasher.OnUpdate();
                this.m_groundFadeFlasher.OnUpdate();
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
            this.m_fadeFlasher.Stop();
            this.m_groundFadeFlasher.Stop();
        }

        public void ResizeScale(float scale)
        {
            // Stores the requested size in the base's detect-area field and scales the whole
            // instance uniformly.
            this.m_detectArea = scale;
            this.instance.localScale = Vector3.one * scale;
        }

        public override void Activate(Vector3 position, bool isFacingLeft)
        {
            base.Activate(position, isFacingLeft);
            // Dividing by the instance's x scale cancels the parent scaling; for example, a detect
            // area of 3 on an instance scaled 1.5 gives the ground 2 locally and 3 overall, and
            // Mathf.Abs keeps the result positive if the x scale is negative.
            this.instance.Find("Ground").localScale = Vector3.one * (this.m_detectArea / Mathf.Abs(this.instance.localScale.x));
        }
    }
}
