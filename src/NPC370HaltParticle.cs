/*
 * The same timed halt effect as HaltParticle, but built from the NPC370HaltEffect prefab and
 * without an Animation component. Showing and hiding therefore only drive the two Flashers, the
 * sound and the scale. setHaltParticlePara sets size and side and setHaltParticleOpen starts the
 * effect. update must run every frame to advance the fades, keep the sound in step with pause and
 * follow the player, and destroy frees the effect and sound objects.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class NPC370HaltParticle
    {
        public const float START_TIME = 0f;
        /// <summary>
        /// Fade length taken off the end of the duration passed to the constructor.
        /// </summary>
        public const float HaltEffect_FADE_TIME = 0.52f;
        public const int FLASH_LOOP_TIEMS = 1;
        private Transform player;
        private Transform haltEffectObj;
        /// <summary>
        /// Scale that update reapplies every frame; 0.8 on each axis until changed.
        /// </summary>
        private Vector3 haltSize = 0.8f * Vector3.one;
        /// <summary>
        /// x offset from the player, positive or negative depending on side.
        /// </summary>
        private float directionVal;

        //======= 外部调用 ========//

        public NPC370HaltParticle(Transform tran, float duration)
        {
            player = tran;
            GameObject go = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Effect/Particle/NPC370HaltEffect")) as GameObject;
            haltEffectObj = go.transform;

            // Timing per Flasher: for a duration of 2, the effect holds for 1.48 s, then fades
            // over 0.52 s from opaque to transparent white. The P001 and P002 children must each
            // contain a Renderer.
            haltEffect_Circle = new Flasher(haltEffectObj.Find("P001").GetComponentInChildren<Renderer>(),
              HaltEffect_START_COLOR, START_TIME, duration - HaltEffect_FADE_TIME, HaltEffect_FADE_TIME,
              2, HaltEffect_FADE_COLOR, 0f, true);
            haltEffect_XiHuan = new Flasher(haltEffectObj.Find("P002").GetComponentInChildren<Renderer>(),
              HaltEffect_START_COLOR, START_TIME, duration - HaltEffect_FADE_TIME, HaltEffect_FADE_TIME,
              2, HaltEffect_FADE_COLOR, 0f, true);
            // Only P002's mesh material gets the shader found by name here.
            haltEffectObj.Find("P002").GetComponentInChildren<MeshRenderer>().material.shader =
                   Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");

            // Uses the same sound prefab as HaltParticle.
            GameObject soundEffectObj = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Audio/Sound/Player/Characters/HaltEffect")) as GameObject;
            haltEffectSound = soundEffectObj.GetComponent<AudioSource>();
            haltEffectSound.loop = false;
        }

        #region HaltEffectColor
        public static readonly Color HaltEffect_START_COLOR = new Color(1f, 1f, 1f, 1f);
        public static readonly Color HaltEffect_FADE_COLOR = new Color(1f, 1f, 1f, 0f);
        protected Flasher haltEffect_Circle;
        protected Flasher haltEffect_XiHuan;
        #endregion

        protected AudioSource haltEffectSound;
        public void setHaltParticlePara(Vector3 size, float val, bool isRight)
        {
            haltSize = size;
            // isRight keeps val's sign, otherwise it is negated: val 20 gives 20 or -20.
            directionVal = isRight ? val : -val;
        }
        public void setHaltParticleOpen()
        {
            // With no animation, opening only starts one loop of each fade and, unless sound
            // effects are off, plays the sound from the beginning.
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
            haltEffect_Circle.countLoopStop();
            haltEffect_XiHuan.countLoopStop();
            // Scale goes to zero and the fades stop; the sound is not stopped.
            haltEffectObj.localScale = Vector3.zero;
        }

        public void update()
        {
            // While the level is paused the sound is paused. Once it resumes, a clip with a
            // non-zero position plays on if sound effects are on.
            if (MonoBasicLevel.levelManager.isPaused())
            {
                if (haltEffectSound.isPlaying)
                    haltEffectSound.Pause();
            }
            else
            {
                if (haltEffectSound.time != 0)
                {
                    if (!AudioGeneralLogicV2.isSoundEffectOff())
                    {
                        if (!haltEffectSound.isPlaying)
                            haltEffectSound.Play();
                    }
                }
            }

            // The circle's state gates both Flashers, which share the same timing.
            if (haltEffect_Circle.IsFlashing())
            {
                haltEffect_Circle.oneProcess();
                haltEffect_XiHuan.oneProcess();
            }

            if (haltEffectObj != null)
            {
                haltEffectObj.localScale = haltSize;
                // Each frame the position follows the player, with the side offset on x and -1 on
                // z.
                haltEffectObj.position = player.position + new Vector3(directionVal, 0, -1f);
            }

        }

        public void destroy()
        {
            // The effect and the sound are separate instances, destroyed one by one.
            UnityEngine.Object.Destroy(haltEffectObj.gameObject);
            UnityEngine.Object.Destroy(haltEffectSound.gameObject);
        }
    }
}
