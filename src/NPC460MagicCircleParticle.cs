/*
 * Shows a magic circle animation with two sub-effects taken from the shuriken particle manager at
 * each reset. Their alpha fades in over the first 0.2 seconds and out over the last 0.2 seconds of
 * the countdown. UpdateFlash, called from outside, starts a single flash on the P001 mesh and cuts
 * the countdown to half a second, which then drives the fade-out. Cancel hands both sub-effects
 * back under the same ids they were created with, 94 and 96, and clears the fields.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC460MagicCircleParticle : BasePreAnimatedParticle
    {
        public const float SUB_EFFECT_TIMEOUT = 0.5f;
        private const float ANIMATION_SPEED = 1f;
        public const float FLASH_DURATION = 1f;
        public const float FLASH_INTERVAL = 0f;
        public const int FLASH_COUNT = 1;

        // colors used in flash
        public static readonly Color FLASH_COLOR = new Color(1f, 1f, 1f, 0f);

        // cached animation state
        protected AnimationState animSummon;

        // sub-effects
        protected BaseShurikenParticle effect17;
        protected BaseShurikenParticle effect18;

        protected Flasher flasher;

        // fade duration of sub-effects
        public const float FADE_DURATION = 0.2f;

        public NPC460MagicCircleParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 2f), index, level)
        {
            animSummon = anim[ParticleData.ANIM_NAME[index]];
            animSummon.speed = ANIMATION_SPEED;
            timeout /= ANIMATION_SPEED;
            flasher = new Flasher(transform.Find("P001").GetComponent<SkinnedMeshRenderer>(), FLASH_COLOR, SUB_EFFECT_TIMEOUT, FLASH_DURATION, 0f, skipState: Flasher.FlashState.Off);
        }

        public override void ResetParticle(Vector3 position, bool reverseOrientation)
        {
            base.ResetParticle(position, reverseOrientation);
            // The ids 94 and 96 used here must match the ones passed to RecycleShurikenParticle in
            // Cancel.
            this.effect17 = MonoBasicLevel.levelManager.GetShurikenParticleManager().CreateShurikenParticle(94, transform.position);
            this.effect17.transform.localEulerAngles = new Vector3(90, 70, 0);
            // The second sub-effect is placed 25 units along negative x from the circle.
            this.effect18 = MonoBasicLevel.levelManager.GetShurikenParticleManager().CreateShurikenParticle(96, transform.position + new Vector3(-25, 0f, 0));
        }

        public override void Update()
        {
            base.Update();
            if (flasher != null)
            {
                flasher.Update();
            }

            float? subFade = null;
            // Elapsed time is the table duration minus the countdown. For example, with 0.05
            // seconds elapsed the fade-in alpha is 0.05 / 0.2 = 0.25.
            if (ParticleData.DURATION[index] - timeout < FADE_DURATION)
            {
                subFade = Mathf.Clamp((ParticleData.DURATION[index] - timeout) / FADE_DURATION, 0f, 1f);
            }
            // This check comes second, so the fade-out wins when both windows overlap. With 0.1
            // seconds left, the alpha is 0.5.
            if (timeout < FADE_DURATION)
            {
                subFade = Mathf.Clamp(timeout / FADE_DURATION, 0f, 1f);
            }
            // Outside both windows no alpha is written, so the sub-effects keep whatever the last
            // fade set.
            if (subFade != null)
            {
                if (effect17 != null)
                {
                    ShurikenParticleManager.SetShurikenAlpha(effect17.transform, subFade.Value);
                }
                if (effect18 != null)
                {
                    ShurikenParticleManager.SetShurikenAlpha(effect18.transform, subFade.Value);
                }
            }
        }

        public void UpdateFlash()
        {
            if (flasher != null)
            {
                if (!flasher.IsFlashing())
                {
                    flasher.StartFlash(FLASH_COUNT);
                    // Setting the countdown to 0.5 also leads into the fade-out: once it falls
                    // below 0.2, the sub-effects fade toward zero.
                    timeout = SUB_EFFECT_TIMEOUT;
                }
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
            if (effect17 != null)
            {
                MonoBasicLevel.levelManager.GetShurikenParticleManager().RecycleShurikenParticle(94, effect17);
                effect17 = null;
            }
            if (effect18 != null)
            {
                MonoBasicLevel.levelManager.GetShurikenParticleManager().RecycleShurikenParticle(96, effect18);
                effect18 = null;
            }
        }
    }
}
