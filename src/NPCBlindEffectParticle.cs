/*
 * Shows a blind effect that bounces from a start position. Once BeginDisappear is called, it
 * flashes once and hands itself back to the particle manager under id 31 when the flash ends.
 * InitEffect must run before play, because it sets up the bounce and clears the disappear flag.
 * Cancel parks the object below the scene and stops the flash.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCBlindEffectParticle : BasePreAnimatedParticle
    {
        // movement parameters
        protected const float MAX_SHIFT = 0.5f;
        protected const float SPEED = 3f;

        // blind disappear duration
        private const float DISAPPEAR_TIMEOUT = 0.33f;

        protected Flasher flasher;
        protected bool isBlind;
        protected Bounce bounceEffect;

        public NPCBlindEffectParticle(Transform trans, int index, int level) :
            base(trans, index, level)
        {
            flasher = new Flasher(transform.GetComponentInChildren<Renderer>(), ParticleData.NPCBLIND_COLOR, 0.34f, 1f, 0f, skipState: Flasher.FlashState.Off);
            bounceEffect = new Bounce();
        }

        public void BeginDisappear()
        {
            flasher.StartFlash(1);
            isBlind = true;
        }

        public override void Update()
        {
            if (isPlaying())
            {
                flasher.Update();
                // Requiring isBlind keeps the recycle from firing while no disappear flash has
                // been requested. The flag stays true until the next InitEffect.
                if (!flasher.IsFlashing() && isBlind)
                {
                    MonoBasicLevel.levelManager.GetParticleManager().RecycleBaseParticle(31, this);
                }
                bounceEffect.UpdateBounce();
            }
        }

        public void InitEffect(Vector3 position, bool reverseOrientation, Vector3 startPosition)
        {
            base.ResetParticle(position, reverseOrientation);
            // The bounce moves this effect's own game object with a shift of 0.5 and a speed of 3.
            bounceEffect.InitBounce(transform.gameObject, MAX_SHIFT, new Vector3(0, 0, 0), startPosition, SPEED);
            isBlind = false;
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            flasher.Stop();
        }
    }
}
