/*
 * Runs a stacking area effect around an owner. Trigger restarts the countdown from the owner's
 * duration param, creates a single ring particle effect the first time, and raises the stack to
 * the clamped fowardCount, which sets the emission rate. Update must be called every frame: it
 * counts the duration down, keeps the ring on the owner and spinning, and publishes stack times
 * the owner's per-stack param as the owner's left time. When the countdown reaches zero, or Remove
 * is called, ResetStack clears stack, fowardCount and left time and stops the particles. Only
 * Remove destroys the effect.
 */
using UnityEngine;

namespace QuavaVan {
    public class BlackHoleStackPossiveSkill {
        
        /// <summary>
        /// Cap for stack, and also the divisor in the emission-rate formula in Trigger.
        /// </summary>
        private static readonly SafeInt MAXSTACK = new SafeInt(10);
        /// <summary>
        /// Per instance, so each owner has its own countdown.
        /// </summary>
        private readonly SafeFloat duration = new SafeFloat(0); // 范围内的生效时间
        
        private const string BlackHolePath = "Effect/PureParticle/Ring";

        //特效旋转方向
        private const int BlackHoleForwardAxis = -5; 
        private const int BlackHoleUpAxis = -10;
        private BasicPlayer owner;

        public SafeInt fowardCount = new SafeInt(0);
        private SafeInt stack = new SafeInt(0);
        private GameObject blackHole;

        protected float originalScale;
        private float normalparticleRate = 8f;
        
        public BlackHoleStackPossiveSkill(BasicPlayer owner) {
            this.owner = owner;
        }

        public void Update() {
            // Nothing runs until Trigger has set a positive duration, so an idle instance does no
            // per-frame work.
            if (duration.value > 0) {
                duration.value -= Time.deltaTime;
                if (blackHole != null) {
                    blackHole.transform.position = owner.GetPos();
                    blackHole.transform.AddUpAxis(BlackHoleForwardAxis);
                    blackHole.transform.AddRightAxis(BlackHoleUpAxis);
                }
                UpdateLeftTime();
                if (duration.value <= 0) {
                    ResetStack();
                }
            }
        }

        public void Remove() {
            // The field is not cleared, but Unity's == reports a destroyed object as null, so a
            // later Trigger instantiates a fresh ring.
            if (blackHole) {
                Object.Destroy(blackHole);
            }
            duration.value = 0;
            ResetStack();
        }

        public void Trigger() {
            duration.value = owner.possiveSkillParam_Duration.value;
            
            if (blackHole == null) {
                blackHole = Object.Instantiate(AssetBundleManager.Instance.LoadAsset(BlackHolePath)) as GameObject;
                blackHole.transform.position = owner.GetPos();
                blackHole.transform.AddUpAxis(BlackHoleForwardAxis);
                blackHole.transform.AddRightAxis(BlackHoleUpAxis);
                blackHole.transform.renderer.materials[0].renderQueue = 3100;
                blackHole.transform.Find("DarknessFlash").renderer.materials[0].renderQueue = 3100;
                originalScale = blackHole.transform.localScale.z;
            }

            if (blackHole != null) {
                int clampFowardCount;
                if (fowardCount.value >= MAXSTACK.value) {
                    clampFowardCount = MAXSTACK.value;
                } else {
                    clampFowardCount = fowardCount.value;
                }
                // Within one active period the stack only grows: if a later Trigger sees a lower
                // fowardCount, the higher stack stays until ResetStack.
                stack.value = Mathf.Max(stack.value, clampFowardCount);
                // The rate scales from 25% to 100% of normalparticleRate: stack 0 gives 2, stack 4
                // gives 8*(0.25+0.3)=4.4, and stack 10 gives 8.
                blackHole.particleSystem.emissionRate = normalparticleRate * (0.25f + 0.75f * stack.value / MAXSTACK.value);
                if (blackHole.particleSystem.isStopped) {
                    blackHole.particleSystem.Play();
                    blackHole.transform.Find("DarknessFlash").particleSystem.Play();
                }
            }
        }
        
        protected void UpdateLeftTime() {
            // Example: stack 3 with a per-stack param of 2 gives a left time of 6.
            owner.possiveSkillLeftTime.value = stack.value*owner.possiveSkillParam_EachStack.value;
        }

        protected void ResetStack() {
            stack.value =  0;
            fowardCount.value = 0;
            owner.possiveSkillLeftTime.value =  0;
            if (blackHole != null) {
                blackHole.particleSystem.Stop();
                blackHole.transform.Find("DarknessFlash").particleSystem.Stop();
            }
        }
    }
}
