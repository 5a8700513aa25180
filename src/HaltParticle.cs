/*
 * Shows a timed halt effect beside a player Transform: an animated prefab whose two parts fade out
 * through Flasher objects, plus a one-shot sound. The caller sets size and side with
 * setHaltParticlePara and starts the effect with setHaltParticleOpen. update must run every frame
 * to advance the fades, keep the sound in step with pause and follow the player.
 * setHaltParticleHide stops it, and destroy frees the created objects.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class HaltParticle
    {
        public const float START_TIME = 0f;
        /// <summary>
        /// The last 0.52 s of the effect's duration is used for fading; the constructor subtracts
        /// it from duration to get the span before the fade.
        /// </summary>
        public const float HaltEffect_FADE_TIME = 0.52f;
        public const int FLASH_LOOP_TIEMS = 1;
        private Transform player;
        private Transform haltEffectObj;
        private Animation haltEffectAni;
        /// <summary>
        /// Default scale until setHaltParticlePara supplies another; update applies it to the
        /// effect every frame.
        /// </summary>
        private Vector3 haltSize = 0.8f * Vector3.one;
        /// <summary>
        /// Signed x offset from the player, set by setHaltParticlePara and zero until then.
        /// </summary>
        private float directionVal;
        private string aniName = "HaltEffectAni";
        //======= 外部调用 ========//

        public HaltParticle(Transform tran, float duration)
        {
            player = tran;
            GameObject go = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Effect/Particle/HaltEffect")) as GameObject;
            haltEffectObj = go.transform;
            haltEffectAni = go.animation;

            // Both Flashers get the same timing. For a duration of 3, that is 2.48 s before the
            // fade and 0.52 s of fade, from opaque white to fully transparent white, on the
            // Renderer found under P001 and, for the second, under P002.
            haltEffect_Circle = new Flasher(haltEffectObj.Find("P001").GetComponentInChildren<Renderer>(),
              HaltEffect_START_COLOR, START_TIME, duration - HaltEffect_FADE_TIME, HaltEffect_FADE_TIME,
              2, HaltEffect_FADE_COLOR, 0f, true);
            haltEffect_XiHuan = new Flasher(haltEffectObj.Find("P002").GetComponentInChildren<Renderer>(),
              HaltEffect_START_COLOR, START_TIME, duration - HaltEffect_FADE_TIME, HaltEffect_FADE_TIME,
              2, HaltEffect_FADE_COLOR, 0f, true);
            // P002's mesh material is switched to a shader looked up by name; Shader.Find returns
            // null if that shader is not in the build.
            haltEffectObj.Find("P002").GetComponentInChildren<MeshRenderer>().material.shader =
                   Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");

            GameObject soundEffectObj = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Audio/Sound/Player/Characters/HaltEffect")) as GameObject;
            haltEffectSound = soundEffectObj.GetComponent<AudioSource>();
            haltEffectSound.loop = false;
        }

        #region HaltEffectColor
        /// <summary>
        /// The same RGB at both ends, so only alpha changes during the fade.
        /// </summary>
        public static readonly Color HaltEffect_START_COLOR = new Color(1f, 1f, 1f, 1f);
        public static readonly Color HaltEffect_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        protected Flasher haltEffect_Circle;
        protected Flasher haltEffect_XiHuan;
        #endregion

        protected AudioSource haltEffectSound;
        /// <summary>
        /// val is the distance beside the player, mirrored by isRight: val 30 with isRight false
        /// stores -30.
        /// </summary>
        public void setHaltParticlePara(Vector3 size, float val, bool isRight)
        {
            haltSize = size;
            directionVal = isRight ? val : -val;
        }
        public void setHaltParticleOpen()
        {
            // Animation.Play returns whether the named clip could start; the result is not acted
            // on.
            bool _check = haltEffectAni.Play(aniName);
            // Each Flasher runs for FLASH_LOOP_TIEMS loops, which is one.
            haltEffect_Circle.startCount(FLASH_LOOP_TIEMS);
            haltEffect_XiHuan.startCount(FLASH_LOOP_TIEMS);
            if (!AudioGeneralLogicV2.isSoundEffectOff())
            {
                haltEffectSound.time = 0;
                haltEffectSound.Play();
            }
        }

        public void setHaltParticleHide()
        {
            // Stops both fades and the animation and shrinks the effect to zero; the sound keeps
            // playing.
            haltEffect_Circle.countLoopStop();
            haltEffect_XiHuan.countLoopStop();
            haltEffectAni.Stop();
            haltEffectObj.localScale = Vector3.zero;
        }

        public void update()
        {
            if (MonoBasicLevel.levelManager.isPaused())
            {
                if (haltEffectSound.isPlaying)
                    haltEffectSound.Pause();
            }
            else
            {
                // After a pause, a clip that was started (time not 0) resumes unless sound effects
                // are turned off.
                if (haltEffectSound.time != 0)
                {
                    if (!AudioGeneralLogicV2.isSoundEffectOff())
                    {
                        if (!haltEffectSound.isPlaying)
                            haltEffectSound.Play();
                    }
                }
            }

            // Only the circle's state is checked; both Flashers advance together because they
            // share the same timing.
            if (haltEffect_Circle.IsFlashing())
            {
                haltEffect_Circle.oneProcess();
                haltEffect_XiHuan.oneProcess();
            }

            if (haltEffectObj != null)
            {
                haltEffectObj.localScale = haltSize;
                // Each frame the stored scale is reapplied and the effect is placed directionVal
                // along x and 1 unit toward negative z from the player.
                haltEffectObj.position = player.position + new Vector3(directionVal, 0, -1f);
            }

        }

        public void destroy()
        {
            // The effect and the sound are separate instances, so each is destroyed on its own.
            UnityEngine.Object.Destroy(haltEffectObj.gameObject);
            UnityEngine.Object.Destroy(haltEffectSound.gameObject);
        }
    }
}
