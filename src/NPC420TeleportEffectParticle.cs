/*
 * Plays a prebuilt particle animation, scaling its clip speed and its countdown together, and
 * counts the countdown down each frame while playing. Cancel parks the object far below the scene
 * and rewinds its clip.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class NPC420TeleportEffectParticle : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;

        public NPC420TeleportEffectParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 2f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
            // Dividing by the clip speed keeps the countdown matched to how long the clip really
            // runs; at speed 1 it is unchanged.
            timeout /= ANIMATION_SPEED;
        }

        public override void Update()
        {
            if (isPlaying())
            {
                timeout -= Time.deltaTime;
            }
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            anim[ParticleData.ANIM_NAME[index]].time = 0f;
            anim.Stop();
        }
    }
}
