/*
 * Plays a spring animation at 1.2 times speed and, if an owner transform is set, keeps the effect
 * positioned above it each frame. It flashes once when the countdown reaches 0.25 seconds. Cancel
 * parks the object below the scene and stops both the clip and the flasher.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
    public class NPCSpringEffect : BasePreAnimatedParticle
    {
        private const float FLASH_TIMEOUT = 0.25f;
        private const float ANIMATION_SPEED = 1.2f;

        protected Flasher flasher;

        private Transform npcSpringOwner;

        public NPCSpringEffect(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 0.85f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
            // At 1.2 times speed, a 1.2 second table duration gives a 1 second countdown.
            timeout /= ANIMATION_SPEED;
            transform.Find("NPCSpringSkin").renderer.material.renderQueue = 3100;
            flasher = new Flasher(transform.Find("NPCSpringSkin").GetComponent<SkinnedMeshRenderer>(), ParticleData.NPC_SPRING_COLOR, 0.25f, 1f, 0f, skipState: Flasher.FlashState.Off);
        }

        public void SetOwner(Transform owner)
        {
            npcSpringOwner = owner;
        }

        public override void Update()
        {
            if (isPlaying())
            {
                // Unity's bool conversion is false for a null or destroyed owner, so once the
                // owner is gone the effect stays where it last was.
                if (npcSpringOwner)
                {
                    // The effect is placed 90 units above the owner and 10 units back along z.
                    transform.position = new Vector3(npcSpringOwner.position.x, npcSpringOwner.position.y + 90f, npcSpringOwner.position.z - 10f);
                }
                timeout -= Time.deltaTime;
                if (timeout <= FLASH_TIMEOUT && flasher.IsFlashing() == false)
                {
                    flasher.StartFlash(1);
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
