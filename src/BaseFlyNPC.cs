/*
 * Runs a flying NPC: it swaps in its own audio sources, drives a per-frame stage machine (0 birth
 * wave, 1 moving, 2 attacking, 3 a timed stage ending in a flash) that steers the body relative to
 * a hero agent, and keeps animator parameters in step with hits and dying. The spawn paths
 * (OnNormalBirth, ActorRebornAtPos, _InitAgent) rebuild the engine audio, call the subclass birth
 * hook and create a ClashAttacker, while the reborn and born-at-position paths clear them again.
 * The stage and waveCountdown fields are shared by UpdateTimer, FinalHitCalc and OnDirectControl.
 * Subclasses must override the three hooks whose base versions throw.
 */
using QuavaVan.MoleExceptions;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class BaseFlyNPC : BaseNPCG
    {
        /// <summary>
        /// Cooldown counted down only while in stage 1; UpdateTimer moves to stage 2 only once it
        /// has dropped below zero.
        /// </summary>
        protected float dodgeCd;

        protected const float BASE_MOVE_SPEED = 5f;

        protected const int STATE_DODGING = 4;

        /// <summary>
        /// Seconds until the next periodic odx.kji(2) call in FinalHitCalc; it is rolled again in
        /// the range 0 to 5 after each call.
        /// </summary>
        protected float audioDyingCountdown;

        /// <summary>
        /// Created from the three clash fields by WhenAssignClash and set to null by
        /// ClearClashAssignment, so readers must null-check it.
        /// </summary>
        protected ClashAttacker clashAttacker;

        /// <summary>
        /// Passed to the ClashAttacker constructor together with the two fields below; values set
        /// after WhenAssignClash reach the attacker only at the next assignment.
        /// </summary>
        protected float clashBasicForce;

        protected float clashDurationFactor;

        protected float clashTime;

        /// <summary>
        /// Used by CalcMove both as a distance threshold between NPC and target and as an x offset
        /// for the steering point.
        /// </summary>
        protected float minLockHeight;

        /// <summary>
        /// X offset that CalcMove adds to or subtracts from the target position in its first two
        /// cases.
        /// </summary>
        protected float retreatRange;

        /// <summary>
        /// Returned as-is by GetXRetreatRange; retreatRangeY is returned by GetYRetreatRange in the
        /// same way.
        /// </summary>
        protected float retreatRangeX = 50f;

        protected float retreatRangeY = 900f;

        /// <summary>
        /// Builds a complete NPC by forwarding every argument to InitFlyNPC.
        /// </summary>
        public BaseFlyNPC(
            GameObject _npcPrefab,
            int _type,
            int _campID,
            int _groupID,
            int _stateMachineID,
            List<int> _activeAbilities,
            List<int> _deadAbilities,
            List<int> _passiveAbilities,
            List<int> _commonAbilities,
            List<int> _defaultActiveAbilities,
            bool _isColliderAdded,
            bool _isAutoPop,
            int _affinityID)
        {
            InitFlyNPC(_npcPrefab, _type, _campID, _groupID, _stateMachineID, _activeAbilities, _deadAbilities, _passiveAbilities, _commonAbilities, _defaultActiveAbilities, _isColliderAdded, _isAutoPop, _affinityID);
        }

        /// <summary>
        /// Leaves all setup to the subclass, which is expected to call InitFlyNPC itself.
        /// </summary>
        protected BaseFlyNPC()
        {
        }

        /// <summary>
        /// Runs the base Ctor first because it must fill the audios list; entries 0 and 1 are then
        /// replaced, which needs at least two entries to exist.
        /// </summary>
        protected void InitFlyNPC(
            GameObject _npcPrefab,
            int _type,
            int _campID,
            int _groupID,
            int _stateMachineID,
            List<int> _activeAbilities,
            List<int> _deadAbilities,
            List<int> _passiveAbilities,
            List<int> _commonAbilities,
            List<int> _defaultActiveAbilities,
            bool _isColliderAdded,
            bool _isAutoPop,
            int _affinityID)
        {
            Ctor(_npcPrefab, _type, _campID, _groupID, _stateMachineID, _activeAbilities, _deadAbilities, _passiveAbilities, _commonAbilities, _defaultActiveAbilities, _isColliderAdded, _isAutoPop, _affinityID);

            // init audio
            AudioSource AIBorn = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/FlyNPCBorn")) as GameObject)
                .GetComponent<AudioSource>();
            AIBorn.loop = false;
            // The old source's GameObject is destroyed before its slot is overwritten; otherwise
            // the replaced instance would stay in the scene with nothing referring to it.
            Object.Destroy(audios[1].gameObject);
            audios[1] = AIBorn;

            AudioSource AIDown = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/FlyNPCDie")) as GameObject)
                .GetComponent<AudioSource>();
            AIDown.loop = false;
            Object.Destroy(audios[0].gameObject);
            audios[0] = AIDown;

            AudioSource AIEngine = (Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/FlyNPCEngine")) as GameObject)
                .GetComponent<AudioSource>();
            AIEngine.loop = true;
            if (!AudioGeneralLogicV2.IsAudioOff())
            {
                AIEngine.Play();
            }
            // Appended rather than stored in a fixed slot, so each InitFlyNPC call adds one more
            // entry to the audios list.
            audios.Add(AIEngine);
        }

        /// <summary>
        /// With _forceWave false the NPC starts in stage 0 and waits out STAGE_COUNTDOWN[0]; with
        /// it true the wave is skipped and the animator goes straight to State 1 in stage 1.
        /// </summary>
        protected override void OnNormalBirth(bool _forceWave)
        {
            // Random.value is in [0, 1], so the first periodic audio call comes within 0 to 5
            // seconds of birth.
            this.audioDyingCountdown = Random.value * 5f;
            if (!_forceWave)
            {
                this.stage = 0;
                this.waveCountdown = this.STAGE_COUNTDOWN[0];
                this.StartBirthWave();
            }
            else
            {
                this.animator.SetInteger("State", 1);
                this.stage = 1;
            }
            this.InitAudioEngine(this.transform.Find("Body"));
            this.PostponeBirthAssignment();
            this.WhenAssignClash();
        }

        /// <summary>
        /// Destroys any existing handle before creating a new one, so each NPC holds only one
        /// engine effect at a time, however often this is called.
        /// </summary>
        private void InitAudioEngine(Transform audioSourceTransform)
        {
            if (this.audioEngineLoop != null)
            {
                this.audioEngineLoop.Destroy();
            }
            this.audioEngineLoop = MonoBasicLevel.levelManager.getEffectManager().AddShadow(audioSourceTransform, 1f, true, 1f, 0f, 2f);
        }

        /// <summary>
        /// Toggles the engine effect with the position: beyond the rail end it is stopped and
        /// nulled, and back in range a null handle is recreated on the Body child.
        /// </summary>
        private void UpdateEngineAudioFade()
        {
            if (this.IsBeyondRailEndLimit() && this.audioEngineLoop != null)
            {
                this.StopAudioEngineFade();
            }
            else if (!this.IsBeyondRailEndLimit() && this.audioEngineLoop == null)
            {
                this.InitAudioEngine(this.transform.Find("Body"));
            }
        }

        private void StopAudioEngineFade()
        {
            if (this.audioEngineLoop != null)
            {
                this.audioEngineLoop.Destroy();
                // Nulling the handle is what lets UpdateEngineAudioFade notice later that the
                // effect must be recreated.
                this.audioEngineLoop = null;
            }
        }

        /// <summary>
        /// Subclasses must override this; the base version throws, and every spawn path in this
        /// class calls it.
        /// </summary>
        protected virtual void PostponeBirthAssignment()
        {
            throw new AbstractFunctionException();
        }

        protected virtual void ExtraFinalHitCalc()
        {
            throw new AbstractFunctionException();
        }

        protected virtual void ClearBirthAssignment()
        {
            throw new AbstractFunctionException();
        }

        /// <summary>
        /// Builds a fresh attacker from the current clash fields, dropping any previous one.
        /// </summary>
        protected void WhenAssignClash()
        {
            this.clashAttacker = new ClashAttacker(this, this.clashBasicForce, this.clashDurationFactor, this.clashTime);
        }

        /// <summary>
        /// Called every CalcMove; does nothing while the attacker is cleared.
        /// </summary>
        protected void UpdateClashAssignment()
        {
            if (this.clashAttacker != null)
            {
                this.clashAttacker.BeStrikeable();
            }
        }

        protected void ClearClashAssignment()
        {
            this.clashAttacker = null;
        }

        /// <summary>
        /// Returns early during the birth stages; otherwise speed is reset to 1 each call and only
        /// the birth-tag branch may change it again.
        /// </summary>
        protected override void FinalHitCalc()
        {
            if (this.IsInBirthStage() || this.IsInNormalBirthingStage())
            {
                return;
            }
            this.animator.speed = 1f;
            AnimatorStateInfo stateInfo = this.animator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.nameHash == Animator.StringToHash(this.TAG_BIRTH_STAGE))
            {
                if (this.stage != 2 && this.stage != 3)
                {
                    // Example: moveSpeedCoef 5 and mSpeed 5 give 1; with
                    // HasStrongerForceV2Processing true the same values give about 0.769.
                    float speedMultiplier =
                        this.moveSpeedCoef / this.mSpeed *
                        (this.HasStrongerForceV2Processing() ? 0.7692308f : 1f);
                    this.animator.speed = speedMultiplier;
                    this.animator.SetInteger("State", 1);
                }
                // Hit flags and the periodic audio countdown are updated only outside stage 3.
                if (this.stage != 3)
                {
                    // A critical hit sets OnHitRetreat and a normal one sets OnHit; both are
                    // cleared on a frame without a hit, so each flag lasts only for frames that
                    // hit.
                    if (this.hitLastFrame)
                    {
                        if (this.isHitCritical)
                        {
                            this.animator.SetBool("OnHitRetreat", true);
                        }
                        else
                        {
                            this.animator.SetBool("OnHit", true);
                        }
                        this.odx.kji(3);
                    }
                    else
                    {
                        this.animator.SetBool("OnHit", false);
                        this.animator.SetBool("OnHitRetreat", false);
                    }

                    if (this.audioDyingCountdown >= 0)
                    {
                        this.audioDyingCountdown -= Time.deltaTime;
                    }
                    // Checked separately from the decrement so that a countdown pushed below zero
                    // this frame fires at once and is rolled again for 0 to 5 seconds.
                    if (this.audioDyingCountdown < 0)
                    {
                        this.audioDyingCountdown = Random.value * 5f;
                        this.odx.kji(2);
                    }
                }
            }
            else if ((stateInfo.nameHash == Animator.StringToHash(this.TAG_DIE_START)) ||
                     (stateInfo.nameHash == Animator.StringToHash(this.TAG_DIE_LOOP)))
            {
                this.animator.SetInteger("State", -1);
                // The animator is in a die state here, but odx.kji(4) is called only while the NPC
                // is not yet in its dying stage.
                if (!this.IsInDyingStage())
                {
                    this.odx.kji(4);
                }
            }
            else if (stateInfo.nameHash == Animator.StringToHash(this.TAG_PREPARE_STAGE) && this.stage != 3)
            {
                this.animator.SetInteger("State", 1);
            }
            // The subclass hook runs on every path past the early return, whichever animator state
            // matched.
            this.ExtraFinalHitCalc();
        }

        /// <summary>
        /// Called per frame; any stage outside 0 to 3 throws InvalidStateException.
        /// </summary>
        protected override void UpdateTimer()
        {
            switch (this.stage)
            {
                case 0:
                    // The countdown equals its start value only on the first stage 0 frame, before
                    // the decrement below, so EnterGoodState runs once per wave.
                    if (this.waveCountdown == this.STAGE_COUNTDOWN[0])
                    {
                        this.EnterGoodState(1, false);
                    }
                    this.waveCountdown -= Time.deltaTime;
                    if (this.waveCountdown <= 0f)
                    {
                        this.stage = 1;
                        this.animator.SetInteger("State", 1);
                    }
                    break;
                case 1:
                    this.dodgeCd -= Time.deltaTime;
                    this.CalcAgentPath();
                    this.CalcMove();
                    // Attack is entered only when all three blocking checks are false, the base
                    // attack test passes and the dodge cooldown is below zero.
                    if (!this.CanNotSwitchAiToAttack())
                    {
                        if (!this.CanNotSwitchAiToDying())
                        {
                            if (!this.CanNotSwitchAiToDyingV2())
                            {
                                if (this.NeedSwitchAiToAttack() && this.dodgeCd < 0)
                                {
                                    this.stage = 2;
                                    this.waveCountdown = this.STAGE_COUNTDOWN[2];
                                    this.animator.SetInteger("State", 2);
                                }
                            }
                        }
                    }
                    break;
                case 2:
                    this.RetreatDuringBattle();
                    this.waveCountdown -= Time.deltaTime;
                    // A dead NPC stays in stage 2 after its countdown runs out instead of going
                    // back to moving.
                    if (this.waveCountdown < 0f && !this.IsDead())
                    {
                        this.stage = 1;
                    }
                    break;
                case 3:
                    this.OnDodgeStageUpdate();
                    this.waveCountdown -= Time.deltaTime;
                    // Once 0.72 seconds or less remain, a six-step flash starts; the IsFlashing
                    // check stops it being restarted on later frames.
                    if (this.waveCountdown <= 0.72f)
                    {
                        if (!this.dieFadeOut.IsFlashing())
                        {
                            this.dieFadeOut.StartFlash(6);
                        }
                    }
                    this.TryStopRootMotion(4);
                    break;
                default:
                    throw new InvalidStateException();
            }
        }

        /// <summary>
        /// The steering point is worked out from the target's XZ position: in birth it is the
        /// post-birth node, otherwise the main hero's agent when the target is on the road, else
        /// the right hero's agent.
        /// </summary>
        protected void CalcMove()
        {
            if (this.CanNotExecuteCalcMove())
            {
                return;
            }

            Vector3 npcPosInXZ = this.transform.position;

            if (this.IsInBirthStage())
            {
                npcPosInXZ = this.moveDestNodePostbirth.__Pos_XZ();
            }
            else if (this.IsTargetOnRoad())
            {
                npcPosInXZ = MonoBasicLevel.levelManager.GetMainHeroAgent().__Pos_XZ();
            }
            else
            {
                npcPosInXZ = MonoBasicLevel.levelManager.GetRightHeroAgent().__Pos_XZ();
            }

            float npcHeroRawDeltaX;
            float npcHeroRawDeltaZ;
            Vector3 probableNpcPos;
            Vector3 probableLockingOffsetToTarget;
            Vector3 backupNpcPos = this.transform.position;
            // Deltas point from the target to the NPC, so a positive X means the NPC is to the
            // right of its target.
            npcHeroRawDeltaX = backupNpcPos.x - npcPosInXZ.x;
            npcHeroRawDeltaZ = backupNpcPos.z - npcPosInXZ.z;
            float npcHeroDistance = Mathf.Sqrt(
                (npcHeroRawDeltaX * npcHeroRawDeltaX) +
                (npcHeroRawDeltaZ * npcHeroRawDeltaZ));


            probableNpcPos = npcPosInXZ;
            // The four cases pair the NPC's quadrant around the target with the sign of
            // lockedOffsetRawVectorFromTarget. Example: NPC at (10, 5) in XZ, target at (0, 0),
            // minLockHeight 8 gives distance about 11.18, which is at least 8, so the first case
            // applies and retreatRange is added to x. If no case matches, the target position is
            // kept unchanged.
            if (
                (npcHeroRawDeltaZ >= 0 &&
                 npcHeroRawDeltaX <= 0 &&
                 this.lockedOffsetRawVectorFromTarget.x >= 0 &&
                 this.lockedOffsetRawVectorFromTarget.z >= 0) ||
                (npcHeroRawDeltaZ >= 0 &&
                 npcHeroRawDeltaX >= 0 &&
                 ((this.lockedOffsetRawVectorFromTarget.x >= 0 &&
                   this.lockedOffsetRawVectorFromTarget.z >= 0 &&
                   npcHeroDistance <= this.minLockHeight) ||
                  npcHeroDistance >= this.minLockHeight))
                )
            {
                probableNpcPos.x += this.retreatRange;
            }
            else if ((npcHeroRawDeltaZ <= 0 &&
                      npcHeroRawDeltaX >= 0 &&
                      this.lockedOffsetRawVectorFromTarget.x <= 0 &&
                      this.lockedOffsetRawVectorFromTarget.z <= 0) ||
                     (npcHeroRawDeltaZ <= 0 &&
                      npcHeroRawDeltaX <= 0 &&
                      ((this.lockedOffsetRawVectorFromTarget.x <= 0 &&
                        this.lockedOffsetRawVectorFromTarget.z <= 0 &&
                        npcHeroDistance <= this.minLockHeight) ||
                       npcHeroDistance >= this.minLockHeight))
                )
            {
                probableNpcPos.x -= this.retreatRange;
            }
            else if ((npcHeroRawDeltaZ >= 0 &&
                      npcHeroRawDeltaX >= 0 &&
                      this.lockedOffsetRawVectorFromTarget.x >= 0 &&
                      this.lockedOffsetRawVectorFromTarget.z <= 0) ||
                     (npcHeroRawDeltaZ >= 0 &&
                      npcHeroRawDeltaX <= 0 &&
                      ((this.lockedOffsetRawVectorFromTarget.x >= 0 &&
                        this.lockedOffsetRawVectorFromTarget.z <= 0 &&
                        npcHeroDistance <= this.minLockHeight) ||
                       npcHeroDistance >= this.minLockHeight))
                )
            {
                probableNpcPos.x += this.minLockHeight;
            }
            else if ((npcHeroRawDeltaZ <= 0 &&
                      npcHeroRawDeltaX <= 0 &&
                      this.lockedOffsetRawVectorFromTarget.x <= 0 &&
                      this.lockedOffsetRawVectorFromTarget.z >= 0) ||
                     (npcHeroRawDeltaZ <= 0 &&
                      npcHeroRawDeltaX >= 0 &&
                      ((this.lockedOffsetRawVectorFromTarget.x <= 0 &&
                        this.lockedOffsetRawVectorFromTarget.z >= 0 &&
                        npcHeroDistance <= this.minLockHeight) ||
                       npcHeroDistance >= this.minLockHeight))
                )
            {
                probableNpcPos.x -= this.minLockHeight;
            }

            // In attack mode the quadrant result is replaced by the current position plus
            // attackMove, and facing is not updated on this path.
            if (this.NeedSwitchAiToAttack())
            {
                probableNpcPos = this.transform.position + this.attackMove;
                CollisionManager.kjs(this, probableNpcPos);
            }
            else
            {
                // During birth the quadrant result is likewise replaced by a fixed step from the
                // current position.
                if (this.IsInBirthStage())
                {
                    probableNpcPos = this.transform.position + this.birthMove;
                }
                else if (this.IsInNormalBirthingStage())
                {
                    probableNpcPos = this.transform.position + this.noBirthMove;
                }
                // The position is saved before CollisionManager.kjt so that, when the following
                // kjs query returns a non-null result, the NPC is put back where it stood.
                Vector3 PosBeforeTryMove = this.transform.position;
                CollisionManager.kjt(this, probableNpcPos);
                if (CollisionManager.kjs(this,
                    new int[] { 271581184 }, 2) != null)
                {
                    this.transform.position = PosBeforeTryMove;
                }

                probableLockingOffsetToTarget = this.transform.position;
                // The x scale is flipped to face the target: left of it with positive scale
                // becomes -localScale.z, and right of it with negative scale becomes
                // +localScale.z; at an equal x nothing changes.
                if (probableLockingOffsetToTarget.x < npcPosInXZ.x &&
                    this.transform.localScale.x > 0)
                {
                    TransformExtension.SetLocalScaleX(this.transform, -this.transform.localScale.z);
                }
                else if (probableLockingOffsetToTarget.x > npcPosInXZ.x &&
                         this.transform.localScale.x < 0)
                {
                    TransformExtension.SetLocalScaleX(this.transform, this.transform.localScale.z);
                }
            }

            // Runs on both branches, after the move has settled, so the engine effect and clash
            // state follow the final position.
            this.UpdateEngineAudioFade();
            this.UpdateClashAssignment();
        }

        public override void ActorReborn(bool forceWave, bool toTryRestoreMaxHp)
        {
            base.ActorReborn(forceWave, toTryRestoreMaxHp);
            if (!this.IsInDyingStage())
            {
                int NPCWaveOrAttackType;
                float randValue = Random.value;
                // Random.value below 0.55 picks State 4 and otherwise 3, so about 55% of rebirths
                // use 4; forbidAttack overrides the roll with 4.
                if (randValue < 0.55)
                {
                    NPCWaveOrAttackType = 4;
                }
                else
                {
                    NPCWaveOrAttackType = 3;
                }
                if (this.forbidAttack)
                {
                    NPCWaveOrAttackType = 4;
                }
                this.animator.SetInteger("State", NPCWaveOrAttackType);
            }
            // Birth and clash assignments are cleared here, so a reborn NPC has no clash attacker
            // until a spawn path assigns one again.
            this.ClearBirthAssignment();
            this.ClearClashAssignment();
        }

        /// <summary>
        /// Unlike ActorReborn, this path restores the engine effect, the birth hook and the clash
        /// attacker.
        /// </summary>
        public override void ActorRebornAtPos(float aimDirctionOnRail, float newPosZ)
        {
            base.ActorRebornAtPos(aimDirctionOnRail, newPosZ);
            this.InitAudioEngine(this.transform.Find("Body"));
            this.PostponeBirthAssignment();
            this.WhenAssignClash();
        }

        public override void _WhenBornAtPos(Transform posToBirth)
        {
            base._WhenBornAtPos(posToBirth);
            this.ClearBirthAssignment();
            this.ClearClashAssignment();
        }

        public override void _WhenDuplicateBirthOccur(Transform posToBirth)
        {
            base._WhenDuplicateBirthOccur(posToBirth);
            // The engine effect is attached to the given birth transform instead of the Body
            // child.
            this.InitAudioEngine(posToBirth);
            this.ClearBirthAssignment();
            this.ClearClashAssignment();
        }

        public override void _InitAgent()
        {
            base._InitAgent();
            this.PostponeBirthAssignment();
            this.WhenAssignClash();
            this.InitAudioEngine(this.transform.Find("Body"));
        }

        /// <summary>
        /// During stage 2 only the move target is swapped, so the base handling does not run while
        /// attacking.
        /// </summary>
        public override void OnDirectControl(IAttackeeV2 withTarget)
        {
            if (this.stage != 2)
            {
                base.OnDirectControl(withTarget);
            }
            else
            {
                this.moveDestTarget = withTarget;
            }
        }

        /// <summary>
        /// Being beyond the rail end always blocks the switch to attack, whatever the base result.
        /// </summary>
        protected override bool NeedSwitchAiToAttack()
        {
            return !this.IsBeyondRailEndLimit() && base.NeedSwitchAiToAttack();
        }

        /// <summary>
        /// Example: with a minimum Z of 100 and a maximum Z of 500, a position counts as beyond the
        /// rail end when z is below 70 or above 540.
        /// </summary>
        protected override bool IsBeyondRailEndLimit()
        {
            if (!this.NeedBeyondRailEndCheck())
            {
                return false;
            }
            Vector3 pos = this.transform.position;
            // The allowed Z range is 30 units before the stage's lowest Z through 40 units after
            // its highest Z. The check is skipped entirely when NeedBeyondRailEndCheck is false.
            return pos.z < MonoBasicLevel.levelManager.getMinimumZ() - 30 ||
                   this.transform.position.z > MonoBasicLevel.levelManager.getMaximumZ() + 40;
        }

        public override float GetYRetreatRange()
        {
            return this.retreatRangeY;
        }

        public override float GetXRetreatRange()
        {
            return this.retreatRangeX;
        }
    }
}
