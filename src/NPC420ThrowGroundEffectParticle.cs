/*
 * Plays a ground throw animation at scale 3 and normal speed. Once its countdown drops to 0.2
 * seconds, it starts a single flash on the child renderer using a white color with zero alpha.
 * Update counts down and drives the flasher only while playing. Cancel parks the object below the
 * scene and stops both the clip and the flasher.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class NPC420ThrowGroundEffectParticle : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;
        private const float FLASH_TIMEOUT = 0.2f;
        private const float FLASH_ON_DURATION = 0.1f;
        private const float FLASH_OFF_DURATION = 0.1f;
        private const int FLASH_COUNT = 1;

        protected Flasher flasher;

        // flash pattern
        private static readonly Color COLOR = new Color(1f, 1f, 1f, 0f);

        public NPC420ThrowGroundEffectParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 3f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
            timeout /= ANIMATION_SPEED;
            flasher = new Flasher(transform.GetComponentInChildren<Renderer>(), COLOR, 0.2f, 0.1f, 0.1f, skipState: Flasher.FlashState.Off);
        }

        public override void Update()
        {
            if (isPlaying())
            {
                timeout -= Time.deltaTime;
                // With a 1 second countdown, the flash starts after 0.8 seconds have elapsed. The
                // IsFlashing check keeps it from restarting on later frames while it runs.
                if (timeout <= 0.2f)
                {
                    if (!flasher.IsFlashing())
                    {
                        flasher.StartFlash(1);
                    }
                }
                flasher.Update();
            }
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            anim[ParticleData.ANIM_NAME[index]].time = 0f;
            anim.Stop();
            flasher.Stop();
        }
    }
}
