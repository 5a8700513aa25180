/*
 * Defines an electric boss with four timed skills: fire, swirl, thunder and claw. On construction
 * it sets base stats and per-level skill settings, then creates its AI and one action object per
 * skill. The AI calls a `DoShoot` method, which sets an animator state from 11 to 14 and starts
 * the matching action. While that state lasts, `_UpdateCertainThreadAction` ticks the action, and
 * the action calls back into the `DoAction_` methods to spawn bullets, swirls, bombs, claw hits
 * and the self effect. Active swirls and the self effect are tracked so death, disabling effects
 * and destruction can stop or recycle them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_80 : BaseBoss
    {
        #region setupparameters
        /// <summary>
        /// Configuration fields: the static settings are shared by every instance and are
        /// overwritten by each constructor call, so the most recently built boss sets the values
        /// all of them read.
        /// </summary>
        protected const float CHECKENTER_RANGE = 5f;
        protected const int SPLASH_MECHANIZE_OPERATOR_ID = 4;

        /// <summary>
        /// Seconds left until the next random cast during the run animation. It is re-rolled
        /// between 0 and 5 each time it passes zero.
        /// </summary>
        protected float mRandNumToCoverFirePlayingCast;

        protected NPC_80_FireAction mFireAction;
        protected NPC_80_SwirlAction mSwirlAction;
        protected NPC_80_ThunderAction mThunderAction;
        protected NPC_80_ClawAction mClawAction;

        // 环绕的玩意
        private List<BossElectSwirl> mActivatedSwirl;

        /// <summary>
        /// The self electric effect currently shown. It is null when no effect is held, and it is
        /// recycled on death and on disabling effects.
        /// </summary>
        private BossSelfElectEffectParticle mMechanizeEffect;


        #region boss born hp and ATK
        protected static float CONFIG_FAR_ATTACK_FLYING_SPEED;
        protected static float CONFIG_FAR_ATTACK_DAMAGE;
        protected static float CONFIG_FAR_ATTACK_RANGE;

        protected static float CONFIG_SWIRL_DURATION;
        protected static float CONFIG_SWIRL_BATTER_VALUE;
        public static float CONFIG_SWIRL_RADIUS;

        protected static float CONFIG_THUNDER_WARNING_RADIUS;
        protected static float CONFIG_THUNDER_WARNING_DURATION;
        protected static float CONFIG_THUNDER_DAMAGE;

        protected static float CONFIG_BASIC_ATTACK_DAMAGE_PERCENT_1;
        protected static float CONFIG_RADIO_BATTER_VALUE;

        public static float CONFIG_COVER_DIST;

        #endregion
        #endregion

        /// <summary>
        /// Public entry point. It forwards a fixed type value to the protected constructor, which
        /// `NPC_90` uses with its own type.
        /// </summary>
        public NPC_80(GameObject theNPCPrefab, int npcId, int weaponId, bool born, int sublevelId, List<int> list1, List<int> list2, List<int> list3, List<int> list4, List<int> list5, bool canRotAppearance, bool hasNeighBorLink, int aiType)
            : this(806355200, theNPCPrefab, npcId, weaponId, born, sublevelId, list1, list2, list3, list4, list5, canRotAppearance, hasNeighBorLink, aiType)
        {
        }

        /// <summary>The boss of the given type; NPC_90 is this boss under its own type.</summary>
        protected NPC_80(int npcType,
            GameObject theNPCPrefab,
            int npcId,
            int weaponId,
            bool born,
            int sublevelId,
            List<int> list1,
            List<int> list2,
            List<int> list3,
            List<int> list4,
            List<int> list5,
            bool canRotAppearance,
            bool hasNeighBorLink,
            int aiType)
        {
            // Stats and skill settings come from the current level id through `NPC_80_Data`. They
            // must be set before `_Created` and `_NPCInit` run below.
            int level = MonoBasicLevel.levelManager.GetLevelId();

            mBaseAttackInterval = 60;
            mBaseHPValue = NPC_80_Data.GetBaseHP(level);
            mBaseMoveSpeed = 100;
            mBaseBreakPower = NPC_80_Data.GetDefense(level);
            mBaseBodyRadius = 120f;
            mBaseMassRatio = 1f;
            mBaseBodyHeight = 866f;
            mBaseArmorLevel = 5;

            CONFIG_FAR_ATTACK_DAMAGE = 2000f;
            CONFIG_FAR_ATTACK_FLYING_SPEED = NPC_80_Data.GetFarAttackFlyingSpeed(level);
            CONFIG_FAR_ATTACK_RANGE = 100f;

            CONFIG_SWIRL_DURATION = NPC_80_Data.GetSwirlDuration(level);
            CONFIG_SWIRL_BATTER_VALUE = 100f;
            CONFIG_SWIRL_RADIUS = 160f;

            CONFIG_THUNDER_WARNING_RADIUS = NPC_80_Data.GetThunderWarningRadius(level);
            CONFIG_THUNDER_WARNING_DURATION = 100f;
            CONFIG_THUNDER_DAMAGE = 120f;

            CONFIG_BASIC_ATTACK_DAMAGE_PERCENT_1 = NPC_80_Data.GetBasicAttackDamagePercent(level);
            CONFIG_RADIO_BATTER_VALUE = 50f;

            CONFIG_COVER_DIST = NPC_80_Data.GetCoverDist(level);

            this.mActivatedSwirl = new List<BossElectSwirl>();
            this.mMechanizeEffect = null;

            this._Created(theNPCPrefab, npcType, npcId, weaponId, sublevelId, list1, list2, list3, list4, list5, canRotAppearance, hasNeighBorLink, aiType, level);
            this._NPCInit(born);
            // The electric shoot sound is appended after the sounds already in `mSoundList`. It is
            // set not to loop.
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPCEffect/BossElectShoot"));
            AudioSource component = gameObject.GetComponent<AudioSource>();
            component.loop = false;
            this.mSoundList.Add(component);
        }

        /// <summary>
        /// Returns the cover distance, not `CONFIG_SWIRL_RADIUS`.
        /// </summary>
        public static float GetSwirlRadius()
        {
            return CONFIG_COVER_DIST;
        }

        /// <summary>
        /// Resets movement. A boss that is not born starts in state 0 and plays its born setup and
        /// sound 1. A boss that is already born jumps the animator straight to state 1. Then the AI
        /// and the four skill actions are created.
        /// </summary>
        protected override void _NPCInit(bool born)
        {
            this.mVelocityX = 0f;
            this.mVelocityZ = 0f;
            this.mAccelerationX = 0f;
            this.mAccelerationZ = 0f;
            if (!born)
            {
                this.mAnimState = 0;
                this.mAnimNextState = this.mAnimPlayingStateList[0];

                this._InitBornStateCondition();
                this._PlayOneShotSfx(1, false);
            }
            else
            {
                // Skips the born animation.
                this.mNPCAnimator.SetInteger("State", 1); // skip born
                this.mAnimState = 1;
            }
            // 扔石头相关
            this.mRandNumToCoverFirePlayingCast = UnityEngine.Random.value * 5f;
            // 包装ai
            this.theAI = new NPC_80_AI(this);
            // 预设action
            this.mFireAction = new NPC_80_FireAction(this);
            this.mSwirlAction = new NPC_80_SwirlAction(this);
            this.mThunderAction = new NPC_80_ThunderAction(this);
            this.mClawAction = new NPC_80_ClawAction(this);
        }

        /// <summary>
        /// Per-frame handling keyed on the current animator state of layer 0. The state is matched
        /// by name hash.
        /// </summary>
        protected override void _DoAnimAIAbnormalCertainStates()
        {
            AnimatorStateInfo currentAnimatorStateInfo = this.mNPCAnimator.GetCurrentAnimatorStateInfo(0);
            if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Born"))
            {
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Run"))
            {
                this.mNPCAnimator.speed = 1f;
                // The `OnHit` flag follows `mHasHitEffectFeedback` every frame while running.
                if (this.mHasHitEffectFeedback)
                {
                    this.mNPCAnimator.SetBool("OnHit", true);
                    this.odx.kji(3);
                }
                else
                {
                    this.mNPCAnimator.SetBool("OnHit", false);
                }
                // 技能投石头相关,计时器
                if (mRandNumToCoverFirePlayingCast >= 0.0)
                {
                    mRandNumToCoverFirePlayingCast -= Time.deltaTime;
                }
                // 投
                if (mRandNumToCoverFirePlayingCast < 0.0)
                {
                    mRandNumToCoverFirePlayingCast = UnityEngine.Random.value * 5f;
                    this.odx.kji(2);
                }
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Die"))
            {
                this.mNPCAnimator.speed = 1f;
                // Calls `kji(4)` only while `_DeadDelayCounter` returns false. The animator state
                // is then forced to -1.
                if (!this._DeadDelayCounter())
                {
                    this.odx.kji(4);
                }
                this.mNPCAnimator.SetInteger("State", -1);// anim playing only
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Skill_1"))
            {
                // In skill states, an `mAnimState` of 1 plays the clip at 999x speed so it ends
                // almost at once. Any state other than 1 or 2 sends the animator back to state 1.
                if (this.mAnimState == 1)
                {
                    this.mNPCAnimator.speed = 999f;
                }
                else if (this.mAnimState != 2)
                {
                    this.mNPCAnimator.SetInteger("State", 1);
                }
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Skill_2"))
            {
                if (this.mAnimState == 1)
                {
                    this.mNPCAnimator.speed = 999f;
                }
                else if (this.mAnimState != 2)
                {
                    this.mNPCAnimator.SetInteger("State", 1);
                }
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Skill_3"))
            {
                if (this.mAnimState == 1)
                {
                    this.mNPCAnimator.speed = 999f;
                }
                else if (this.mAnimState != 2)
                {
                    this.mNPCAnimator.SetInteger("State", 1);
                }
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.NPC_80Claw"))
            {
                if (this.mAnimState == 1)
                {
                    this.mNPCAnimator.speed = 999f;
                }
                else if (this.mAnimState != 2)
                {
                    this.mNPCAnimator.SetInteger("State", 1);
                }
            }
        }

        protected void _DoAIActions()
        {
        }

        /// <summary>
        /// Death cleanup runs only on the hit that kills. The first check returns early if the boss
        /// is already dead, so later hits do nothing.
        /// </summary>
        protected override void _NPCOnHit(bool isHit, float basicdamage, AttackData.AttackFeature atkFeature, AttackData.AttackType atkType, AttackData.AttackLevel atkLevel, AttackData.AttackRange atkRange, AttackData.AttackMode atkMode, IEntity enemy)
        {
            if (this.IsDead())
            {
                return;
            }

            base._NPCOnHit(isHit, basicdamage, atkFeature, atkType, atkLevel, atkRange, atkMode, enemy);

            // 如果死了 清理周围的状态
            if (this.IsDead())
            {
                // Kills every tracked swirl.
                foreach (BossElectSwirl swirl in this.mActivatedSwirl)
                {
                    swirl.DoKilled();
                }
                // Moves the body's self effect up to its great-grandparent, so it is no longer
                // under `BodyRoot`.
                Transform transform = this.mNPCTransform.Find("BodyRoot").Find("BossSelfElectEffect(Clone)(Clone)");
                if (transform != null)
                {
                    transform.parent = transform.parent.parent.parent;
                }
                if (mMechanizeEffect != null)
                {
                    MonoBasicLevel.levelManager.GetParticleManager().RecycleOverTime(22, this.mMechanizeEffect);
                    mMechanizeEffect = null;
                }
            }
        }

        /// <summary>
        /// Reports true while the born animation is playing.
        /// </summary>
        public override bool CheckIsEnteringAndContinuePreProcess()
        {
            return this.mNPCAnimator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.NPC_80Born");
        }

        // 扔galaxy
        public void DoShoot1()
        {
            // Each `DoShoot` sets animator states 11 to 14 only if `_CanPlaySkillAnim` allows it.
            // The durations 1.65, 3.08, 13.6 and 1 match the lock times the AI adds after each
            // skill.
            if (this._CanPlaySkillAnim(11, 1.65f))
            {
                this.mNPCAnimator.SetInteger("State", 11);// clip对应：11 fire
                this.mFireAction.OnStartAction();
            }
        }

        // 环绕技能起始
        public void DoShoot2()
        {
            if (this._CanPlaySkillAnim(12, 3.08f))
            {
                this.mNPCAnimator.SetInteger("State", 12);// clip对应：12 swirl
                this.mSwirlAction.OnStartAction();
            }
        }

        // 放雷
        public void DoShoot3()
        {
            if (this._CanPlaySkillAnim(13, 13.6f))
            {
                this.mNPCAnimator.SetInteger("State", 13);// clip对应：13 thunder
                this.mThunderAction.OnStartAction();
            }
        }

        public void DoShoot4()
        {
            if (this._CanPlaySkillAnim(14, 1f))
            {
                this.mNPCAnimator.SetInteger("State", 14);// clip对应：14 claw
                this.mClawAction.OnStartAction();
            }
        }

        /// <summary>
        /// Runs the action matching the current skill state. Any state outside 11 to 14 throws.
        /// </summary>
        protected override void _UpdateCertainThreadAction()
        {
            switch (this.mCurrentSkillState)
            {
                case 11://fire
                this.mFireAction.OnUpdateAction();
                break;
                case 12://swirl
                this.mSwirlAction.OnUpdateAction();
                break;
                case 13://THUNDER
                this.mThunderAction.OnUpdateAction();
                break;
                case 14://CLAW
                this.mClawAction.OnUpdateAction();
                break;
                default:
                throw new MoleExceptions.InvalidStateException();
            }
        }
        #region action 
        // 投掷galaxy
        public void DoAction_ThrowGalaxy()
        {
            // The sign of the third argument follows the facing: a positive x scale passes -2000,
            // otherwise +2000. The bullet starts at the boss's integer x and z.
            Vector3 localScale = this.mNPCTransform.localScale;
            if (localScale.x > 0f)
            {
                BossElectBullet bossElectBullet = MonoBasicLevel.levelManager.GetPoolManager().GetBossElectBullet((int)this.mNPCTransform.position.x, (int)this.mNPCTransform.position.z, -NPC_80.CONFIG_FAR_ATTACK_DAMAGE, NPC_80.CONFIG_FAR_ATTACK_FLYING_SPEED, NPC_80.CONFIG_FAR_ATTACK_RANGE, in_AttackData);
            }
            else
            {
                BossElectBullet bossElectBullet = MonoBasicLevel.levelManager.GetPoolManager().GetBossElectBullet((int)this.mNPCTransform.position.x, (int)this.mNPCTransform.position.z, NPC_80.CONFIG_FAR_ATTACK_DAMAGE, NPC_80.CONFIG_FAR_ATTACK_FLYING_SPEED, NPC_80.CONFIG_FAR_ATTACK_RANGE, in_AttackData);
            }
            // Plays sound 4 only if it is not already playing, so repeated throws do not restart
            // it.
            if (!this.mSoundList[4].isPlaying)
            {
                this._PlayOneShotSfx(4, false);
            }
        }

        // 生成环绕飞行
        public BossElectSwirl DoAction_StartSpawnBossElectSwirl()
        {
            // The swirl is created at the boss's integer position with the configured duration,
            // batter value and radius. It is tracked so it can be killed on death.
            BossElectSwirl bullet = MonoBasicLevel.levelManager.GetPoolManager().GetBossElectSwirl(
            (int)this.mNPCTransform.position.x, (int)this.mNPCTransform.position.z,
            in_AttackData, CONFIG_SWIRL_DURATION, CONFIG_SWIRL_BATTER_VALUE, CONFIG_SWIRL_RADIUS);

            this.mActivatedSwirl.Add(bullet);
            return bullet;
        }

        // 生成一个炸弹
        public void DoAction_SpawnBomb(float randtargetposx, float randtargetposz)
        {
            BossElectThunder thunder = MonoBasicLevel.levelManager.GetPoolManager().GetBossElectThunder
            ((int)randtargetposx, (int)randtargetposz,
            CONFIG_THUNDER_WARNING_RADIUS, CONFIG_THUNDER_WARNING_DURATION,
            CONFIG_THUNDER_DAMAGE, this.in_AttackData);
        }

        // 决定目标
        public void DoAction_ThrowClawByAI(IAttackeeV2 target)
        {
            ICollision collision = InteractiveManager.DoCollisionTesting(this, target as ICollision,
            new int[] { 1, 12, 29, 30, 31, 33, 41 });
        }

        // 特效准备
        public void DoAction_StartSpawnEffectEffect(float duration)
        {
            mMechanizeEffect = MonoBasicLevel.levelManager.GetParticleManager().SpawnBossSelfElectEffect(this.mNPCTransform, duration);
        }

        // 移除环绕炸弹
        public void DoAction_OnRemoveSwirlFromList(BossElectSwirl bulletToRemove)
        {
            bool removeJudge = this.mActivatedSwirl.Remove(bulletToRemove);
        }
        #endregion

        /// <summary>
        /// Calls `StopAction` on all four actions before the base teardown.
        /// </summary>
        public override void OnDestroy()
        {
            this.mFireAction.StopAction();
            this.mSwirlAction.StopAction();
            this.mThunderAction.StopAction();
            this.mClawAction.StopAction();
            base.OnDestroy();
        }

        public override int GetNTargetApproachingMaxRange()
        {
            // sqrt(50000) is about 223.6, which the int cast truncates to 223.
            return (int)Mathf.Sqrt(50000f);
        }

        public override float _GetNTargetApproachingTime()
        {
            return 0.8f;
        }

        public override AttackData _GetAttackData(ICollision hitTarget)
        {
            // The angle is `Atan2` of the z and x differences from the boss to the target, in
            // radians.
            Vector3 targetPos = hitTarget.GetPosition();

            return DataLogicV2.AttackDataLogic(
                    new AttackData(this._GetAttackerElementConstraintMask(),
                        CONFIG_BASIC_ATTACK_DAMAGE_PERCENT_1,
                        this._IsToTheLeft(),
                        true,
                        CONFIG_RADIO_BATTER_VALUE,
                        Mathf.Atan2(targetPos.z - this.mNPCTransform.position.z, targetPos.x - this.mNPCTransform.position.x),
                        AttackData.AttackFeature.Normal,
                        AttackData.AttackType.Normal,
                        AttackData.AttackSource.ATK_SRC_NPC,
                        AttackData.AttackRange.Normal,
                        AttackData.AttackMode.Hurt,
                        AttackData.AttackLevel.Light));
        }

        // boss电死 蚊香，处死，麻痹，击晕
        // sheep, kill, paralyze, stun
        public override void HandleSheepKillParalyzeStun(float duration, NPCSheepBuff.SheepType type)
        {
            base.HandleSheepKillParalyzeStun(duration, type);
            this.mFireAction.StopActionQuick();
            this.mSwirlAction.StopActionQuick();
            this.mThunderAction.StopActionQuick();
            this.mClawAction.StopActionQuick();
            if (this.mMechanizeEffect != null)
            {
                MonoBasicLevel.levelManager.GetParticleManager().RecycleOverTime(22, this.mMechanizeEffect);
                this.mMechanizeEffect = null;
            }
        }

        // 种花
        public override void HandleFlowerFlowering(float duration)
        {
            base.HandleFlowerFlowering(duration);
            this.mFireAction.StopActionQuick();
            this.mSwirlAction.StopActionQuick();
            this.mThunderAction.StopActionQuick();
            this.mClawAction.StopActionQuick();
            if (this.mMechanizeEffect != null)
            {
                MonoBasicLevel.levelManager.GetParticleManager().RecycleOverTime(22, this.mMechanizeEffect);
                this.mMechanizeEffect = null;
            }
        }
    }
}
