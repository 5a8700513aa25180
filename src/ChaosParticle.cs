/*
 * Shows a rotating three-part particle effect above a player Transform, together with a particle
 * emitter and a one-shot sound. The constructor builds the parts at their prefab scale under a
 * parent attached to the player, with emission off. setSkillParticleOpen and setSkillParticleHide
 * toggle the effect through scale and emission. update, called once per frame, spins the parts and
 * keeps the sound in step with the level's pause state, and destroy removes the created objects.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class ChaosParticle
    {
        private const int chaosPartCount = 3;
        /// <summary>
        /// Radius of the circle the parts sit on, and also the depth span used to turn each part's
        /// z offset into a scale.
        /// </summary>
        private const float offsetLength = 50.0f;
        private const float chaosRotateSpeed = 240;
        private const float fireRotateSpeed = 360;
        /// <summary>
        /// While the effect is open, parts scale between these two values according to depth; see
        /// update.
        /// </summary>
        private const float maxPartScale = 0.6f;
        private const float minPartScale = 0.4f;

        /// <summary>
        /// Empty parent holding the three parts. Rotating it turns the whole ring, and destroying
        /// it removes the parts too.
        /// </summary>
        private GameObject chaosManager;
        private Transform chaosManagerT;
        private Transform player;
        private Transform[] chaosParticles;
        private GameObject firePlayerParticle;
        private ParticleEmitter playerParticle;
        /// <summary>
        /// True between setSkillParticleOpen and setSkillParticleHide; update only animates and
        /// rescales the parts while it is set.
        /// </summary>
        private bool effectOpend;
        protected AudioSource chaosEffect;
        //======= 外部调用 ========//

        public ChaosParticle(Transform tran)
        {
            player = tran;

            // 负责管理子物体的父物体
            chaosManager = new GameObject();
            chaosManagerT = chaosManager.transform;
            // The ring centre sits 210 units above the player at z -1, and parenting it to the
            // player makes it follow without per-frame code.
            chaosManagerT.position = player.position + new Vector3(0, 210f, 0);
            chaosManagerT.position_Z(-1f);
            chaosManagerT.parent = player;
            // 相关大小为预设体默认

            // 子物体创建
            chaosParticles = new Transform[chaosPartCount];
            // Parts are spaced evenly. Three parts give a 120 step, placing them at 0, 120 and 240
            // degrees, so part 1 lands at x = 50*cos(120) = -25 and y = 50*sin(120) ≈ 43.3 in the
            // parent's local space.
            float _val = 360.0f / chaosPartCount;
            for (int i = 0; i < chaosPartCount; i++)
            {
                GameObject go = MonoBehaviour.Instantiate(AssetBundleManager.getInstance().loadAsset("Effect/Particle/ChaosEffect")) as GameObject;
                chaosParticles[i] = go.transform;
                chaosParticles[i].transform.position = chaosManagerT.position;
                chaosParticles[i].transform.parent = chaosManagerT;
                float angle = _val * i;
                chaosParticles[i].localPosition_X(offsetLength * Mathf.Cos(angle * Mathf.Deg2Rad));
                chaosParticles[i].localPosition_Y(offsetLength * Mathf.Sin(angle * Mathf.Deg2Rad));
            }
            // firePlayerEffect创建
            firePlayerParticle = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Effect/PureParticle/ChaosPlayerParticle")) as GameObject;
            playerParticle = firePlayerParticle.particleEmitter;
            // Emission starts off, so the emitter shows nothing until the effect is opened.
            playerParticle.emit = false;
            firePlayerParticle.renderer.materials[0].renderQueue = 3100;
            firePlayerParticle.transform.parent = player;

            GameObject soundEffectObj = MonoBehaviour.Instantiate(
                AssetBundleManager.getInstance().loadAsset("Audio/Sound/Player/Characters/ChaosEffect")) as GameObject;
            chaosEffect = soundEffectObj.GetComponent<AudioSource>();
            // One-shot sound; update resumes it after a pause but never loops it.
            chaosEffect.loop = false;
            effectOpend = false;
        }

        public void setSkillParticleOpen()
        {
            // Parts are reset to scale 1 here; update then overrides that every frame with its
            // depth-based scale.
            effectOpend = true;
            for (int i = 0; i < chaosPartCount; i++)
            {
                chaosParticles[i].transform.localScale = Vector3.one;
            }
            playerParticle.emit = true;
            if (!AudioGeneralLogicV2.isSoundEffectOff())
            {
                // Rewinding to 0 before Play restarts the clip even if it was paused midway. With
                // sound effects off, nothing plays and the position stays where it was.
                chaosEffect.time = 0;
                chaosEffect.Play();
            }
        }

        public void setSkillParticleHide()
        {
            // Hiding zeroes the scale rather than disabling objects, and update leaves that scale
            // alone because effectOpend is false. The sound is not stopped here.
            effectOpend = false;
            for (int i = 0; i < chaosPartCount; i++)
            {
                chaosParticles[i].transform.localScale = Vector3.zero;
            }
            playerParticle.emit = false;
        }

        public void update()
        {
            // The emitter is repositioned every frame, 100 units above the player and 10 toward
            // negative z.
            firePlayerParticle.transform.position = player.position + new Vector3(0, 100f, -10f);

            if (MonoBasicLevel.levelManager.isPaused())
            {
                if (chaosEffect.isPlaying)
                    chaosEffect.Pause();
            }
            else
            {
                // A non-zero playback position means the clip was started and not rewound, so it
                // is resumed after a pause. A clip that has never played keeps time 0 and is not
                // started here.
                if (chaosEffect.time != 0)
                {
                    if (!AudioGeneralLogicV2.isSoundEffectOff())
                    {
                        if (!chaosEffect.isPlaying)
                            chaosEffect.Play();
                    }
                }
            }

            if (effectOpend)
            {
                // Frame-rate independent step: at a deltaTime of 0.02, the ring gets 240*0.02 =
                // 4.8 and each part's own spin gets 360*0.02 = 7.2.
                float rotVal = chaosRotateSpeed * Time.deltaTime;

                chaosManagerT.localRotation_Z(rotVal);
                for (int i = 0; i < chaosParticles.Length; i++)
                {
                    chaosParticles[i].localRotation_Z(rotVal);
                    // 子物体自转
                    chaosParticles[i].localRotation_Y(fireRotateSpeed * Time.deltaTime);

                    // Scale is 0.5 minus 0.1 times the part's z offset from the centre divided by
                    // 50. An offset of -50 gives 0.6, 0 gives 0.5 and +50 gives 0.4, so parts at
                    // lower z than the centre show larger.
                    var scaleValue = (maxPartScale + minPartScale) / 2 - (maxPartScale - minPartScale) / 2 *
                                                (chaosParticles[i].position.z - chaosManagerT.position.z) / offsetLength;
                    chaosParticles[i].transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
                }
            }
        }

        public void destroy()
        {
            // Destroying the parent also takes the three parts under it. The emitter and the sound
            // are separate objects and need their own calls.
            UnityEngine.Object.Destroy(chaosManager);
            UnityEngine.Object.Destroy(firePlayerParticle);
            UnityEngine.Object.Destroy(chaosEffect.gameObject);
        }
    }
}
