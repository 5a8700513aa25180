/*
 * Drives a basic melee NPC through four states (born, run, attack, dying), with stats drawn from
 * NPC_01_Data for the current level. The constructor fills in the stats and then hands off to
 * SetupNPCData and InitAnimationState. After that, each frame AnimationLogicManager advances the
 * state and timers while AnimationAttackManager picks the animation for the current state.
 * AddForce and MoveUpdateSlip work together: AddForce gathers knockback into slip forces and drops
 * the NPC back to run, and the run state only re-enters attack once no slip remains.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC_01 : BaseNPC
    {
        /// <summary>
        /// Upper bound, in seconds, for the random countdown that sends an IDLE action while
        /// running.
        /// </summary>
        protected const float BIRTH_TIME = 5f;
        protected int LAYER;
        protected string ANI_RUN;
        protected string ANI_HIT;
        protected string ANI_ATTACK;
        protected string ANI_DIE;
        protected string ANI_BIRTH;
        
        /// <summary>
        /// Holds the first material's render queue as it was at init, so the end of the born state
        /// can put it back.
        /// </summary>
        private int renderQueue;

        /// <summary>
        /// Counts down while running; below zero it triggers an IDLE action and rerolls in [0,
        /// BIRTH_TIME).
        /// </summary>
        protected float _BirthAniTime;
        
        public NPC_01(
            GameObject obj01,
            int id,
            int lv,
            bool isWave,
            int elite,
            List<int> tAdd,
            List<int> tAddNum,
            List<int> tAddCoef,
            List<int> tMain,
            List<int> tSon,
			bool isBoss,
            bool isMonster,
            int paragon)
        {
            // The level GUID serves as the key into NPC_01_Data for HP, damage and both speed
            // thresholds.
            int diff = MonoBasicLevel.levelManager.GetLevelGUID();

            // Passed to SetupNPCData as its layer argument.
            LAYER = 805306624;
            ANI_RUN = "NPC_01Run";
            ANI_HIT = "NPC_01Hit";
            ANI_ATTACK = "NPC_01Attack";
            // One roll picks the death clip: below 0.1 gives Die_3 (10%), 0.1 to 0.55 gives Die_2
            // (45%), and the rest gives Die_1 (45%).
            float rand = UnityEngine.Random.value;
            if (rand < 0.1f)
                ANI_DIE = "NPC_01Die_3";
            else if (rand < 0.55f)
                ANI_DIE = "NPC_01Die_2";
            else
                ANI_DIE = "NPC_01Die_1";

            ANI_BIRTH = "NPC_01Born";

            m_BirthTime = 60;
            
            mMaxHP = NPC_01_Data.GetHp(diff);
            mAttackTime = 100;
            mAttackAniTime = 66f;
            mAttackRange = 66f;
            mAttackPhysAdd = 120f;
            mAttackBaseMul = 1f;
            mMoveSpeed = 866f;
            mAttackFixedNum = NPC_01_Data.GetDamage(diff);
            
            // base
            mAttackStopTime = 0.11f;
            mBodyRadius = 90f;
            mRadius = 45f;
            mViewRange = 100f;
            mViewAngle = 0.8f;
            mAlarmRange = 800f;
            mRunSpdThreshold = NPC_01_Data.GetSpd1(diff);
            mWalkSpdThreshold = NPC_01_Data.GetSpd2(diff);

            // The stats and animation names must be set before these two calls, because
            // SetupNPCData and SetupAnimationState read them.
            SetupNPCData(obj01, LAYER, id, lv, elite, tAdd, tAddNum, tAddCoef, tMain, tSon, isBoss, isMonster, paragon);
            InitAnimationState(isWave);
        }

        /// <summary>
        /// Lets subclasses skip the stat setup above and call _NPC01InitData with their own layer
        /// and values.
        /// </summary>
        protected NPC_01() { }

        protected void _NPC01InitData(
            GameObject obj,
            int LAYER,
            int id,
            int lv,
            int elite,
            List<int> tAdd,
            List<int> tAddNum,
            List<int> tAddCoef,
            List<int> tMain,
            List<int> tSon,
            bool isBoss,
            bool isMonster,
            int paragon)
        {
            SetupNPCData(obj, LAYER, id, lv, elite, tAdd, tAddNum, tAddCoef, tMain, tSon, isBoss, isMonster, paragon);
        }


        public override void SetupAnimationState()
        {
            mAnimations.wrapMode = WrapMode.Loop;
            // The run speed is the attack range divided by the attack animation time; with the
            // constructor's 66 and 66 that gives 1.0, or about 0.77 while slowed.
            mAnimations[ANI_RUN].speed = mAttackRange / mAttackAniTime * (IsSlowedDown() ? 0.7692308f : 1);

            // The hit clip plays additively on layer 3 and runs once, so it layers over the run
            // clip rather than replacing it.
            mAnimations[ANI_HIT].layer = 3;
            mAnimations[ANI_HIT].blendMode = AnimationBlendMode.Additive;
            mAnimations[ANI_HIT].weight = 1f;
            mAnimations[ANI_HIT].wrapMode = WrapMode.Once;
            mAnimations[ANI_HIT].speed = 1f;

            mAnimations[ANI_DIE].speed = 1.2f;
            // ClampForever keeps the death and birth clips on their last frame rather than
            // looping.
            mAnimations[ANI_DIE].wrapMode = WrapMode.ClampForever;
            mAnimations[ANI_BIRTH].wrapMode = WrapMode.ClampForever;
        }

        protected override void InitAnimationState(bool waveBorn)
        {
            mAnimPlayingTime = 0f;
            mOutOfControlTime = 0f;
            
            SetupAnimationState();
            
            mAttackSignExitTime = 0f;
            mTryExitAttackSign = false;

            // Saved here and restored when the born state ends.
            renderQueue = GetDrawer().materials[0].renderQueue;

            mSlipForceX = 0f;
            mSlipForceZ = 0f;

            // An NPC not spawned by a wave plays the born state for the first sub-skill duration,
            // while a wave spawn starts running at once.
            if (!waveBorn)
            {
                mState = 0;
                mSubTimer = _subSkillDefinitions[0];
                ResetTimer();
            }
            else
            {
                mState = 1;
            }

            // This staggers the first IDLE trigger, for example a roll of 0.4 gives 2 seconds.
            _BirthAniTime = UnityEngine.Random.value * BIRTH_TIME;
        }

        protected override void AnimationAttackManager()
        {
            // The states are 0 born, 1 run, 2 attack and 3 dying; any other value throws.
            switch (mState)
            {
                case 0: // Born
                    mAnimations.CrossFade(ANI_BIRTH);
                    break;
                case 1:
                    mAnimations.CrossFade(ANI_RUN);
                    if(_BirthAniTime >= 0)
                    {
                        _BirthAniTime -= Time.deltaTime;
                    }

                    // A pending attack plays the additive hit clip and reports HIT through kji.
                    if (mTryAttack)
                    {
                        mAnimations.Play(ANI_HIT);
                        mNPCMonoControl.kji((int)BaseNPC.ACTION.HIT);
                    }

                    if (_BirthAniTime < 0)
                    {
                        _BirthAniTime = UnityEngine.Random.value * BIRTH_TIME;
                        mNPCMonoControl.kji((int)BaseNPC.ACTION.IDLE);
                    }
                    break;
                case 2:
                    mAnimations.CrossFade(ANI_ATTACK, 0.1f);
                    break;
                case 3:
                    // The death clip and the DIE action are only issued on frames where IsVisible
                    // returns false.
                    if (!IsVisible())
                    {
                        // A mini NPC always uses Die_2, whatever the constructor rolled.
                        if (isMini)
                            ANI_DIE = "NPC_01Die_2";

                        bool played = mAnimations.Play(ANI_DIE);
                        mNPCMonoControl.kji((int)BaseNPC.ACTION.DIE);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
        protected override void AnimationLogicManager()
        {
            switch (mState)
            {
                case 0:
                    // The timer still equals its initial value only on the first frame, before the
                    // decrement below, so the BORN constraint is set once.
                    if (mSubTimer == _subSkillDefinitions[0])
                        UpdateConstraint((int)SKILL_CONSTRAINT.BORN, false);

                    mSubTimer -= Time.deltaTime;
                    if (mSubTimer <= 0f)
                    {
                        // Puts back the render queue captured in InitAnimationState before
                        // switching to run.
                        GetDrawer().materials[0].renderQueue = renderQueue;
                        mState = 1;
                    }

                    break;
                case 1:
                    MoveTowardSetManual();
                    MoveUpdateSlip();

                    // The NPC attacks only when no slip in any direction is left, so knockback
                    // finishes before the next attack.
                    if (!HasSlipR() && !HasSlipL() && !HasSlipF() && CanCastSkill())
                    {
                        mState = 2;
                        mSubTimer = _subSkillDefinitions[(int)SUB_SKILL_DEFINITION.ATTACK];
                    }
                    break;
                case 2:
                    AttackUpdateState();
                    break;
                case 3:
                    DyingUpdateState();
                    mSubTimer -= Time.deltaTime;
                    // The HasAniReset check makes this fire once, when the dying timer first falls
                    // to 0.72 or below.
                    if (mSubTimer <= 0.72f && !mAniParamControl.HasAniReset())
                        mAniParamControl.ResetAniParam(6);

                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        protected void MoveUpdateSlip()
        {
            // With a chase target, this method does nothing; otherwise the target defaults to the
            // current position, which means no move.
            if (HasChaseTarget())
                return;
            Vector3 targetPos = _transform.position;
            if (HasMoveTarget())
                targetPos = mMoveTargetPos;
            else if (HasAttackTarget())
                targetPos = GetAttackTarget().GetAvatarPosition();

            // An active slip replaces any move or attack target, checked in the order left, right,
            // front.
            if (HasSlipL())
                targetPos = _transform.position + mSlipLDelta;
            else if (HasSlipR())
                targetPos = _transform.position + mSlipRDelta;
            else if (HasSlipF())
                targetPos = _transform.position + mSlipFDelta;

            CollisionManager.kjs(this, targetPos);
        }

        protected override void OnAttacked(
            bool damaged,
            float stopTime,
            AttackData.AttackFeature attackFeature,
            AttackData.AttackType attackType,
            AttackData.AttackLevel attackLevel,
            AttackData.AttackRange attackRange,
            AttackData.AttackMode attackMode,
            IEntity source)
        {
            // While arpa() is true, hits are ignored entirely, including the base handling.
            if (mLevelMgr.arpa())
                return;

            base.OnAttacked(damaged, stopTime, attackFeature, attackType, attackLevel, attackRange, attackMode, source);
            // Resets the hit clip speed that AddForce lowered to 0.3.
            mAnimations[ANI_HIT].speed = 1f;
        }

        public override void AddForce(int force, float angle)
        {
            if (mLevelMgr.arpa())
                return;
            // The force is scaled by the two attack percentages and the level's GetAddV factor;
            // for example, 100 times 1 times 1 times 0.5 truncates to 50.
            force = (int)(force * (mAttackMulPercent * mAttackMulPacifierPercent * NPCData.GetAddV(MonoBasicLevel.levelManager.GetLevelGUID(), GetMonsterMain(null))));
            // A dying NPC takes no knockback.
            if (mState != 3)
            {
                // Knockback cancels an attack in progress: the state returns to run, and a pending
                // attack sign is exited once.
                mState = 1;
                if (mTryExitAttackSign)
                {
                    mTryExitAttackSign = false;
                    AttackSignExit();
                }
                // The angle is in radians and forces add up: a force of 50 at angle 0 adds 50 to X
                // and 0 to Z.
                mSlipForceX += (float)force * Mathf.Cos(angle);
                mSlipForceZ += (float)force * Mathf.Sin(angle);
                mAnimations[ANI_HIT].speed = 0.3f;
            }
        }

        protected override bool CanCastSkill()
        {
            bool canCast = base.CanCastSkill();
            
            return canCast;
        }

        public override void AttackSignExit()
        {
            base.AttackSignExit();
        }
    }
}
