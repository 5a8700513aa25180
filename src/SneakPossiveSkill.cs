/*
 * Switches a player between a normal state and a transparent wander state and applies the buffs
 * tied to it. Update does nothing while the player is sneaking, then runs one of two entry rules
 * chosen at construction. Wanderable players enter after more than 3 seconds without attacking and
 * leave when they attack; others enter after delayTransparentTimer seconds of CanSneak and leave
 * when it fails. ChangeSelfStatus performs each switch: it tints the skin, registers or removes a
 * callback that buffs newly created NPCs, and on leaving makes living NPCs reacquire targets.
 * Under both rules, speed and damage coefficients are reapplied every second, and the state ends
 * when maxPlayerTransparentTimer runs out.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class SneakPossiveSkill {
        private BasicPlayer belongsTo;
        /// <summary>
        /// Holds nothing or transparented; only ChangeSelfStatus changes it.
        /// </summary>
        private SafeInt playerCheckStatus;
        private const int nothing = 1;
        private const int transparented = 2;

        private const string talentParticlePrefab = "Effect/PureParticle/Smoke";

        SafeFloat playerTransparentTimer;
        SafeFloat wanderBuffTimer;
        SafeFloat wanderBonusTimer;
        GameObject talentParticle;
        private bool isDisabled;
        bool isWanderable; //能否进入游离状态
        float idleTimer;
        bool wanderBonusOn;
        float savedBonusCoefficient;
        /// <summary>
        /// Set on each entry and consumed once by UpdateWanderBonus, so the bonus starts at most
        /// once per transparent period.
        /// </summary>
        bool wanderBonusPending;
        public SneakPossiveSkill(BasicPlayer belongsTo,bool wanderable) {
            this.belongsTo = belongsTo;
            this.isWanderable = wanderable;
            this.playerTransparentTimer = new SafeFloat(0);
            this.wanderBuffTimer = new SafeFloat(0);
            this.wanderBonusTimer = new SafeFloat(0);
            this.playerCheckStatus = new SafeInt(nothing); //初始化为不透明
            this.isDisabled = false;
            this.idleTimer = 0;
            this.talentParticle = Object.Instantiate(
                AssetBundleManager.Instance.LoadAsset(talentParticlePrefab)) as GameObject;
            this.talentParticle.transform.renderer.materials[0].renderQueue = 3100;
        }

        private static readonly SafeFloat ForWanderingTime = new SafeFloat(1f);
        private static readonly Color RealColor = new Color(1f, 1f, 1f, 1.0f);
        private static readonly Color WanderColor = new Color(0.39f, 0.39f, 0.39f, 0.2f);

        //改颜色   
        void ChangeSelfStatus(int playerStatusSignal,int statusBefore) {
            if (playerStatusSignal == transparented) {
                wanderBonusPending = true;
                this.playerTransparentTimer.value = this.belongsTo.maxPlayerTransparentTimer.value;
                // Starting at ForWanderingTime makes the speed and damage buff apply on the first
                // frame in the state, then once per second after that.
                this.wanderBuffTimer.value = ForWanderingTime.value;
                this.belongsTo.StartDisappear();
                //改材质颜色
                this.belongsTo.GetModel().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Color", WanderColor);
                // Must be paired with the removal on leaving: the leave branch throws if the
                // callback is not registered, so leaving without a prior entry is an error.
                MonoBasicLevel.levelManager.getNpcManager().AddNPCCreateCallback(OnNPCCreated);
                if (this.talentParticle) {
                    this.talentParticle.transform.position = this.belongsTo.GetPos();
                    this.talentParticle.transform.AddForwardAxis(10);
                    this.talentParticle.transform.AddUpAxis(110);
                    this.talentParticle.particleSystem.Emit(1);
                }
            } else if (playerStatusSignal == nothing) {
                this.idleTimer = 0;
                this.playerTransparentTimer.value = 0;
                this.belongsTo.StartDisappear();
                //改回原颜色
                this.belongsTo.GetModel().transform.Find("Player_Skin").GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_Color", RealColor);
                bool remove = MonoBasicLevel.levelManager.getNpcManager().RemoveNPCCreateCallback(OnNPCCreated);
                if (!remove) {
                    throw new MoleExceptions.InvalidStateException(": remove AddWanderBuff failed");
                }
                List<BaseNPC> allEnemies = MonoBasicLevel.levelManager.getNpcManager().GetLivingNPC();
                for (int i = 0; i < allEnemies.Count; i++) {
                    // Once the player is visible again, every living NPC picks its target again.
                    allEnemies[i].ReacquireTarget();
                }
            }
            playerCheckStatus.value = playerStatusSignal;
        }

        void OnNPCCreated(BaseNPC _new) {
            _new.AddWanderBuff();
        }
     
        public void Update() {
            if (this.belongsTo.isSneaking()) {
                return;
            }
            if (this.isWanderable) {
                Status();
            } else {
                isWanderOnce();
            }
        }

        private void isWanderOnce() {
            if (playerCheckStatus.value == nothing) {  //能否进入透明状态               
                if (!isDisabled && belongsTo.CanSneak()) {
                    // The same timer counts up here as the entry delay, then ChangeSelfStatus
                    // reloads it as the remaining transparent time.
                    playerTransparentTimer.value += Time.deltaTime; //开始计时
                    if (playerTransparentTimer.value >= this.belongsTo.delayTransparentTimer.value) {
                        ChangeSelfStatus(transparented,nothing);
                    }
                } else {
                    playerTransparentTimer.value = 0;
                }
            }
            else if (playerCheckStatus.value == transparented) {  
                if (belongsTo.CanSneak()) {
                    playerTransparentTimer.value -= Time.deltaTime; // 倒计时               
                    wanderBuffTimer.value += Time.deltaTime;  //给游离Buff常驻计时
                    if (wanderBuffTimer.value >= ForWanderingTime.value) {
                        belongsTo.SetSpeedCoefficient(belongsTo.wanderSpeedCoefficient.value,true);
                        belongsTo.ApplyWanderDamageCoefficient();
                        wanderBuffTimer.value = 0;
                    }
                    if (playerTransparentTimer.value <= 0) {
                        ChangeSelfStatus(nothing,transparented);
                    }
                } else {
                    // Losing CanSneak ends the state at once, without waiting for the timer.
                    ChangeSelfStatus(nothing,transparented);
                }
            }
        }

        private void Status() {
            if (playerCheckStatus.value == nothing) {  //能否进入透明状态               
                if (IsAttacking()) {
                    idleTimer = 0;
                } else {
                    idleTimer += Time.deltaTime;
                }
                // Example: 3.2 seconds without attacking, while not disabled, enters the state. A
                // disabled player keeps accumulating idle time but cannot enter.
                if (!isDisabled && idleTimer > 3f) {
                    idleTimer = 0;
                    ChangeSelfStatus(transparented,nothing);
                } else {
                    playerTransparentTimer.value = 0;
                }
            } else if (playerCheckStatus.value == transparented) {  //在透明状态中
                if (IsAttacking()) {
                    ChangeSelfStatus(nothing,transparented);
                } else {
                    playerTransparentTimer.value -= Time.deltaTime; // 倒计时
                    wanderBuffTimer.value += Time.deltaTime;  //给游离Buff常驻计时
                    if (wanderBuffTimer.value >= ForWanderingTime.value) {
                        belongsTo.SetSpeedCoefficient(belongsTo.wanderSpeedCoefficient.value,true);
                        belongsTo.ApplyWanderDamageCoefficient();
                        wanderBuffTimer.value = 0;
                    }
                    if (playerTransparentTimer.value <= 0) {
                        ChangeSelfStatus(nothing,transparented);
                    }
                }
            }
            // Runs in both states so the bonus can start on entry and be undone on leaving or
            // expiry.
            UpdateWanderBonus();
        }

        public void Cancel() {
            if (playerCheckStatus.value == transparented) {
                ChangeSelfStatus(nothing,transparented);
            } else {
                playerTransparentTimer.value = 0;
            }
        }

        /// <summary>
        /// Disabling blocks entry under both rules and cancels a transparent state that is already
        /// running; enabling only lifts the block.
        /// </summary>
        public void SetDisabled(bool disabled) {
            isDisabled = disabled;
            if (isDisabled) {
                if (playerCheckStatus.value == transparented) {
                    Cancel();
                }
            }
        }

        //是否有攻击行为
        bool IsAttacking() {
            // Any of skills 1 to 3 reporting a value other than 10 counts as attacking.
            for (int skillNum = 1; skillNum <= 3; skillNum++) {
                if (belongsTo.apnz().__nbd4fc42a21f1f860a1030e6e(skillNum) != 10) {
                    return true;
                }
            }
            return false;
        }

        private void UpdateWanderBonus() {
            if (isWanderable) {
                if (playerCheckStatus.value == transparented && wanderBonusPending && !wanderBonusOn) {
                    wanderBonusPending = false;
                    // Example: a coefficient of 1.5 is saved and set to 1 for wanderBonusDuration
                    // seconds, then restored to 1.5 on expiry or when the player leaves the state.
                    wanderBonusTimer.value = belongsTo.wanderBonusDuration.value;
                    wanderBonusOn = true;
                    savedBonusCoefficient = belongsTo.wanderBonusCoefficient.value;
                    belongsTo.wanderBonusCoefficient.value = 1f;
                } else if (playerCheckStatus.value == nothing && wanderBonusOn) {
                    wanderBonusOn = false;
                    belongsTo.wanderBonusCoefficient.value = savedBonusCoefficient;
                }
                if (wanderBonusOn) {
                    // With a duration of 0 or less the timer never counts down, so the bonus stays
                    // on until the player leaves the transparent state.
                    if (wanderBonusTimer.value > 0) {
                        wanderBonusTimer.value -= Time.deltaTime;
                        if (wanderBonusTimer.value <= 0) {
                            wanderBonusOn = false;
                            belongsTo.wanderBonusCoefficient.value = savedBonusCoefficient;
                        }
                    }
                }
            }
        }

    }

}
