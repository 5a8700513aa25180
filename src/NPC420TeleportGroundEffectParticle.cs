/*
 * Runs a ground teleport animation at 2.4 times speed and, in its last second, starts a single
 * flash in the NPC420 color on the child renderer. The countdown is divided by that same speed
 * both at construction and on every reset, so it tracks the faster clip. Cancel parks the object
 * below the scene and stops the clip and the flasher together.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class NPC420TeleportGroundEffectParticle : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;
        private const float ANIMATION_SPEED_IN_TIMEOUT = 2.4f;

        protected Flasher flasher;

        public NPC420TeleportGroundEffectParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 1.9f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED_IN_TIMEOUT;
            // At 2.4 times speed, a 2.4 second table duration becomes a 1 second countdown.
            timeout /= ANIMATION_SPEED_IN_TIMEOUT;

            Renderer renderer = transform.GetComponentInChildren<Renderer>();
            renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            flasher = new Flasher(renderer, ParticleData.NPC420_COLOR, 1f, 1f, 0f, skipState: Flasher.FlashState.Off);
        }

        public override void ResetParticle(Vector3 position, bool reverseOrientation)
        {
            base.ResetParticle(position, reverseOrientation);
            // Recomputed from the table rather than reusing the leftover value, so each reset
            // restarts the full scaled countdown.
            timeout = ParticleData.DURATION[index] / ANIMATION_SPEED_IN_TIMEOUT;
        }

        public override void Update()
        {
            if (isPlaying())
            {
                timeout -= Time.deltaTime;
                if (timeout <= 1f)
                {
                    // The IsFlashing guard means the flash starts once on entering the final
                    // second instead of restarting every frame.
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
