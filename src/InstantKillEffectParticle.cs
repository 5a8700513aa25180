/*
 * Shows a pooled instant-kill effect that turns to face the hit direction, grows from zero scale
 * through a bounce, and fades once a countdown reaches 0.33. Activate positions and rotates the
 * effect and arms the bouncer. OnUpdate advances the countdown, the flasher and the bouncer each
 * frame, and Deactivate parks the instance and stops the flasher. It uses the plain base
 * constructor and leaves the particle systems untouched on deactivation.
 */
using UnityEngine;

namespace QuavaVan
{
    public class InstantKillEffectParticle : BasePreAnimatedParticle
    {
        #region Constants
        private const float FLASH_CACHE_SEC = 0.33f;
        protected const float BOUNCE_CACHE_SEC = 0.5f;
        protected static readonly Vector3 BOUNCE_TO_SCALE = new Vector3(0.45f, 0.45f, 0.45f);
        protected const float BOUNCE_MOVE_SPEED = 5f;
        #endregion

        #region Fields
        protected Flasher m_flasher;
        protected Bounce m_bouncer;
        #endregion Fields

        #region Ctor
        public InstantKillEffectParticle(Transform owner, int instanceID, int allocateId) : base(owner, instanceID, allocateId)
        {
            this.m_flasher = new Flasher(
                this.instance.GetComponentInChildren<Renderer>(),
                ParticleData.INSTANT_KILL_FADE_COLOR,
                0.2f,
                1f,
                0f,
                2,
                null,
                0f,
                true);
            this.m_bouncer = new Bounce();
        }
        #endregion Ctor

        public override void OnUpdate()
        {
            if (this.enabled)
            {
                m_cachedTimeSec -= Time.deltaTime;
                // The flasher advances before the start check, so a flash started in this frame
                // first progresses on the next update.
                m_flasher.OnUpdate();
                if (m_cachedTimeSec <= FLASH_CACHE_SEC && !this.m_flasher.IsFlashing())
                {
                    this.m_flasher.StartFlash(1);
                }
                this.m_bouncer.TimerProc();
            }
        }

        public override void Activate(Vector3 position, bool isFacingLeft)
        {
            base.Activate(position, isFacingLeft);
            // Facing left gives a Y rotation of 0; facing right gives 180.
            this.instance.SetYRotation(!isFacingLeft ? 180 : 0);

            // Bounces the scale root from zero up to 0.45 on each axis, using the 0.5 s and
            // speed-5 constants.
            this.m_bouncer.TimerSet(this.GetScaleRoot().gameObject,
                           BOUNCE_CACHE_SEC,
                           new Vector3(0f, 0f, 0f),
                           BOUNCE_TO_SCALE,
                           BOUNCE_MOVE_SPEED);
        }

        public override void Deactivate()
        {
            // A second call without a new activation throws.
            if (!this.enabled)
            {
                throw new MoleExceptions.InvalidStateException();
            }

            this.enabled = false;
            instance.MoveTo(-10000f);
            this.m_flasher.Stop();
        }
    }
}
