/*
 * Adds temporary attack and defence bonuses to a player in stacks of up to five, driven by a
 * counter in the current level config. Each Update compares that counter (the QTE variant while a
 * QTE monster is present) with the last value seen. It calls spawnFuryStack once per step of
 * difference; that method refreshes a 9-second timer, builds the effect and flasher if they don't
 * exist yet, and adds one stack's bonus to the owner's params. While the timer runs, the effect
 * follows the player and spins, flashing in its last second. At zero, every stack's bonus is
 * subtracted back out and the effect is hidden by zero scale.
 */
using UnityEngine;

namespace QuavaVan {
    public class FuryPossiveSkill {
        private SafeInt stackNum; // 当前已增加的层数
        private SafeFloat atkBoostPerStack; // 每层增加攻击力系数
        private SafeFloat hpBoostPerStack; // 每层增加血量系数
        private SafeFloat durationLeft; // 技能持续时间倒计时

        public static readonly Color furyColor = new Color(1, 1, 1, 0f);
        
        private const float flashBeforeEnd = 1f;
        public const float flashTimeOnStart = 0.18f;
        public const float flashTimeWhileRunning = 0.04f;
        public const float flashTimeOnEnd = 0.18f;
        public const int flashCount = 3;
        private const int forwardAxisRotateSpeed = 2; // 特效顺时针旋转速度

        private Transform furyEffect;
        private Animation furyEffectAnimation;
        protected Flasher FlasherPossive; // 发动时的闪烁效果

        private float furyScale = 0.5f; // Furyscalesize
        /// <summary>
        /// spawnFuryStack indexes this with stackNum after incrementing it, so only entries 1 to 5
        /// are played from there.
        /// </summary>
        private string[] effectQueue = new string[]{"MainAni","Ani1","Ani2","Ani3","Ani4","Ani5"}; // 特效在每增加一层时播放的动画（会循环）

        /// <summary>
        /// Grows by forwardAxisRotateSpeed every active frame and is passed as a delta, so the spin
        /// speeds up over a stack period until it is reset to 0.
        /// </summary>
        private int forwardAxisAngle; // 特效旋转角度，为防上限，直接维护角度用完删
        private SafeInt furyStackCheck;
        private BasicPlayer belongsTo;

        public FuryPossiveSkill(float atkBoostPerStack, float hpBoostPerStack, BasicPlayer b) {
            stackNum = new SafeInt(0);
            this.atkBoostPerStack = new SafeFloat(atkBoostPerStack);
            this.hpBoostPerStack = new SafeFloat(hpBoostPerStack);
            durationLeft =  new SafeFloat(0);
            furyStackCheck = new SafeInt(0);
            forwardAxisAngle =  0;
            belongsTo = b;
        }

        private void spawnFuryStack() {
            // Every call restarts the timer, even at the five-stack cap when no bonus is added.
            durationLeft.value = 9f;
            if (furyEffect == null) {
                furyEffect =
                    (Object.Instantiate(
                        AssetBundleManager.Instance.LoadAsset(
                            "Effect/Particle/FurySkillEffect")) as GameObject).transform;
                furyEffectAnimation = furyEffect.animation;
                furyEffect.position = belongsTo.GetPos();
                //遮挡
                furyEffect.Find("FurySkillEffectSkin").renderer.material.renderQueue = 3099;
                FlasherPossive =
                    new Flasher(furyEffect.GetComponentInChildren<Renderer>(),
                        furyColor, flashTimeOnStart,
                        flashTimeWhileRunning,
                        flashTimeOnEnd,
                        2);
            }

            // Caps at five stacks. Each stack adds its share to the owner, so the end-of-duration
            // loop can subtract the same amounts.
            if (stackNum.value < 5) {
                stackNum.value++;
                //更新系数
                belongsTo.possiveSkillParam_BonusAttackPercent.value += atkBoostPerStack.value;
                belongsTo.possiveSkillParam_BonusDefencePercent.value += hpBoostPerStack.value;
                furyEffect.localScale = Vector3.one * furyScale;
                bool res = furyEffectAnimation.Play(effectQueue[stackNum.value]);
                FlasherPossive.Reset();
            }
        }

        public void Update() {
            //检查叠加层数
            int checknum;
            if (belongsTo.isQTEMonsterAppear())
            {
                checknum = MonoBasicLevel.levelManager.GetCurrentLevelConfig().GetFuryCheckNumUnderQTE();
            }
            else
            {
                checknum = MonoBasicLevel.levelManager.GetCurrentLevelConfig().GetFuryCheckNum();
            }
            // Catches up one stack per step of difference: if the count moved 3 past
            // furyStackCheck since the last frame, three stacks are spawned in this frame.
            while (furyStackCheck.value != checknum) {
                spawnFuryStack();
                furyStackCheck.value++;
            }
            if (furyEffect != null) {
                furyEffect.position = belongsTo.GetPos();
            }
            //当前层数持续时间
            if (durationLeft.value > 0) {
                durationLeft.value -= Time.deltaTime;
                if (durationLeft.value <= flashBeforeEnd) {
                    // FlasherPossive is non-null here because durationLeft only becomes positive
                    // in spawnFuryStack, which creates the flasher first.
                    if (!FlasherPossive.IsRunning()) {
                        FlasherPossive.Run(flashCount);
                    }
                }
                FlasherPossive.Update();
                forwardAxisAngle += forwardAxisRotateSpeed;
                furyEffect.transform.AddForwardAxisDelta(forwardAxisAngle);
                if (durationLeft.value <= 0) {
                    //到时间-=
                    while (stackNum.value > 0) {
                        stackNum.value -= 1;
                        //更新系数
                        belongsTo.possiveSkillParam_BonusAttackPercent.value -= atkBoostPerStack.value;
                        belongsTo.possiveSkillParam_BonusDefencePercent.value -= hpBoostPerStack.value;
                    }
                    furyEffect.localScale = Vector3.zero;
                    FlasherPossive.Reset();
                    forwardAxisAngle = 0;
                }
            }
        }

        public void remove() {
            if (furyEffect) {
                Object.Destroy(furyEffect.gameObject);
            }
            this.stackNum.value = 0;
            this.durationLeft.value = 0;
            forwardAxisAngle = 0;
            //重置参数
            belongsTo.possiveSkillParam_BonusAttackPercent.value = 0;
            belongsTo.possiveSkillParam_BonusDefencePercent.value = 0;
        }
        
    }
}
