/*
 * Plays a laser animation for a duration chosen by the caller. It loops the section of the clip
 * between 0.55 and 0.68 seconds while more than 32% of the table duration remains, then lets the
 * clip run out. While the level is paused, the clip speed is held at zero and the countdown does
 * not advance. InitEffect sets position, facing, duration and emission color.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan
{
    public class NPCLaserEffect : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;

        private const float START_CLIP = 0.55f;
        private const float END_CLIP = 0.68f;

        protected AnimationState animLaser;

        public NPCLaserEffect(Transform trans, int index, int level) :
            base(trans, index, level)
        {
            animLaser = anim[ParticleData.ANIM_NAME[index]];
            animLaser.speed = ANIMATION_SPEED;
            timeout /= ANIMATION_SPEED;
        }

        public void InitEffect(Vector3 position, bool reverseOrientation, float duration, Color color)
        {
            base.ResetParticle(position);
            // Facing is set by the sign of the x scale: reversed gets +range, otherwise -range.
            if (reverseOrientation)
            {
                TransformExtension.SetLocalScaleX(transform, range);
            }
            else
            {
                TransformExtension.SetLocalScaleX(transform, -range);
            }
            if (ParticleData.ANIM_NAME[index] != null)
            {
                bool success = anim.Play(ParticleData.ANIM_NAME[index]);
            }
            // The caller's duration replaces the countdown, while the looping cut-off still uses
            // the table duration.
            timeout = duration;
            transform.Find("BossLaserGun_Skin").renderer.material.SetColor("_Emission", color);
        }

        public override void Update()
        {
            if (isPlaying())
            {
                if (MonoBasicLevel.levelManager.isPause())
                {
                    if (animLaser != null)
                    {
                        animLaser.speed = 0f;
                    }
                    // Returning here skips the countdown, so a pause does not shorten the effect.
                    return;
                }
                else
                {
                    if (animLaser != null)
                    {
                        animLaser.speed = 1f;
                    }
                }
                if (animLaser.time > END_CLIP)
                {
                    // With a table duration of 2, looping stops once the countdown falls to 0.64
                    // or below.
                    if (timeout > ParticleData.DURATION[index] * 0.32f)
                    {
                        animLaser.time = START_CLIP;
                    }
                }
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
