/*
 * Drives one enemy type through birth, a dormant wait, activation when first hit, and then an
 * activated loop of running, dashing, charging and dying, with gunfire triggered from outside
 * through shootbullet. The constructor loads per-level stats, weapon tables and effects, then
 * calls Reset, which picks either the born path or the already-active path. Each frame UpdateState
 * keeps the Animator parameters, faces and hit flags in line with m_State, while
 * UpdateStateCountdown advances the state timers and calls m_TryRunning for movement. m_TryRunning
 * picks a random offset around the aim target and hands the clamped destination to
 * CollisionManager.kjs. FireBullets builds a fan of rays, deals damage to whatever each ray hits
 * and passes the bolt geometry to StartGunFire for the visuals.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_410 : BaseNPCG
    {
        /// <summary>
        /// State IDs shared by m_State, the Animator "State" integer and the index into
        /// m_TimeOffsetForStateInfo; the code also uses 1 as the running state and 3 as the dying
        /// state without naming them.
        /// </summary>
        protected const int StateDormant = 6;
        protected const int StateActivate = 7;
        protected const int StateCharge = 8;
        protected const int StateDash = 2;
        protected const int FirstFaceID = 5;
        protected const int SecondFaceID = 6;
        protected const int FirstFaceCount = 1;
        protected const int SecondFaceCount = 10;
        protected const int DieFaceID = 4;
        protected const float NearRangeX = 5f;
        protected const float NearRangeZ = 5f;
        protected const float FarDistance = 500f;
        protected const float NearDistance = 800f;
        protected const float CloseRangeX = 200f;
        protected const float MidRangeX = 400f;
        protected const float MinOffsetMagnitude = 20f;
        protected const float OffsetRangeX = 200f;
        protected const float OffsetRangeZ = 100f;
        protected const float AISwitchInterval = 0.5f;
        protected const float AlignRangeZ = 100f;
        protected const int StateBorn = 0;

        protected int m_ConfigID;
        protected string m_WaitStateName;
        protected string m_ActivateStateName;
        /// <summary>
        /// Seconds until the next random face 2, counted down in UpdateState whenever the state is
        /// not 3; it is re-rolled to 0–5 s each time it fires.
        /// </summary>
        protected float m_InWaitRandomEventShuffleCountdown;
        /// <summary>
        /// Seconds until the next face 5, counted down only while the Animator is in the Wait
        /// state; it is re-rolled the same way.
        /// </summary>
        protected float m_OtherRandomEventShuffleCountdown;
        protected float m_IdleCountdown;
        /// <summary>
        /// Offset added to the current position to get the move destination; m_TryRunning re-rolls
        /// it at most every m_AISwitchCountdown seconds.
        /// </summary>
        protected Vector3 m_TargetOffset;
        /// <summary>
        /// While true, m_TryRunning runs the approach logic, which may turn into a dash or a charge
        /// when the target is behind; otherwise it uses the m_MovingRight logic or rolls which of
        /// the two to use.
        /// </summary>
        protected bool m_HasReverseIgnored;
        /// <summary>
        /// Seconds until the next offset pick; it is reset to 0.5 s, to 0.05 s after an aligned
        /// approach pick, or to 0 when the destination was clamped, so the next frame picks again.
        /// </summary>
        protected float m_AISwitchCountdown;
        /// <summary>
        /// False until the activation countdown ends or Reset runs with activated set; CanBeHit,
        /// UpdateMovement, OnDamaged and IsDormant all gate on it.
        /// </summary>
        private bool m_Activated;
        protected int m_GunShowOffsetX;
        protected int m_GunShowOffsetY;
        private GunFirer m_GunFirer;
        /// <summary>
        /// Number of bolts in one shot; it sizes the arrays in FireBullets and is also passed to
        /// GunFirer.
        /// </summary>
        protected int m_BoltCountInOneLine;
        protected int m_AngleSpread;
        protected int m_AngleRandomRange;
        protected Vector3 m_EffectBornOffset;
        protected Vector2 m_PunchIntensityRange;
        protected Vector2 m_PunchRange;
        protected Vector2 m_PunchFrequencyRange;
        protected Vector2 m_PunchAngleRange;
        protected int m_PunchType;
        protected int m_PunchStrength;

        /// <summary>
        /// Start with the m_MovingRight logic for 0.5 s; m_MovingRightWeight is the chance that
        /// each roll afterwards switches to the approach logic.
        /// </summary>
        protected bool m_MovingRight = true;
        protected float m_MovingRightWeight = 0.8f;
        protected float m_MovingRightInertiaShuffleCountdown = 0.5f;

        public NPC_410(
            GameObject gameObject,
            int id,
            int row,
            bool startActivated,
            int bornStateID,
            List<int> difficultyList,
            List<int> dropCoinList,
            List<int> dropItemList,
            List<int> dropItemByWeightList,
            List<int> levelParamList,
            bool physXActiveFlag,
            bool callNextUnlockFlag,
            int uniqueID)
            : base()
        {
            // Speed, aim range and max HP are read per fight level before Init, and the other
            // stats are fixed numbers.
            int fightLevelID = MonoBasicLevel.levelManager.GetFightLevelID();
            this.m_ConfigID = 805317376;
            this.m_MoveSpeed = 60;
            this.m_AcceleratedSpeed = NPC_410_Data.GetAcceleratedSpeed(fightLevelID);
            this.m_DamageDropCoin = 100;
            this.m_RunMoveSpeed = 267f;
            this.m_RunMoveLimit = 267f;
            this.m_ActivateMoveLimit = 120f;
            this.m_MassCoefficient = 1f;
            this.m_Radius = 866f;
            this.m_AimRange = NPC_410_Data.GetAimRange(fightLevelID);
            this.m_JumpForce = 1200f;
            this.m_MaxHp = NPC_410_Data.GetMaxHP(fightLevelID);
            // Init has to run before the Animator or model controller is used, so it comes before
            // Reset.
            this.Init(gameObject, 805317376, id, row, bornStateID, difficultyList, dropCoinList, dropItemList, dropItemByWeightList, levelParamList, physXActiveFlag, callNextUnlockFlag, uniqueID);

            // Seconds per state, indexed by state ID: 0.67 for born, 0.5 for dash, 0.84 for
            // activate and 0.57 for charge are the entries read in this class.
            this.m_TimeOffsetForStateInfo = new float[] { 0.67f, 0f, 0.5f, 3.4f, 3.4f, 3.4f, 0f, 0.84f, 0.57f };
            // Reset reads m_TimeOffsetForStateInfo[StateBorn], so the array must be assigned
            // before this call.
            this.Reset(startActivated);

            this.m_BornStateName = "BaseLayer.NPC_410Born";
            this.m_RunStateName = "BaseLayer.NPC_410Run";
            this.m_HitStateName = "ShotLayer.NPC_410Fire2";
            this.m_DieStateName = "BaseLayer.NPC_410Die";
            this.m_WaitStateName = "BaseLayer.NPC_410Wait";
            this.m_ActivateStateName = "BaseLayer.NPC_410Activate";

            // One non-looping chain sound is instantiated per NPC and kept in m_AudioSourceList.
            AudioSource audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance()
                .LoadAsset("Audio/Sound/NPCEffect/Chain")) as GameObject).GetComponent<AudioSource>();
            audioSource.loop = false;
            this.m_AudioSourceList.Add(audioSource);

            this.m_CharacterFaces.AddFace(new BaseCharacterFace(5, 1, 1f, NPC_410_Data.Face17Texture, 17, NPC_410_Data.Face17Frames, NPC_410_Data.Face17Durations));
            this.m_CharacterFaces.AddFace(new BaseCharacterFace(6, 10, 99999f, NPC_410_Data.Face18Texture, 18, NPC_410_Data.Face18Frames, NPC_410_Data.Face18Durations));

            // Every weapon field below is read from the WeaponGeneralLogicV2 tables at this one
            // index (205).
            int timeLimit = 205;
            this.m_AngleSpread = (int)WeaponGeneralLogicV2.aaps[timeLimit];
            this.m_AngleRandomRange = (int)WeaponGeneralLogicV2.aapt[timeLimit];
            this.m_BoltCountInOneLine = WeaponGeneralLogicV2.aapv[timeLimit];
            this.m_GunShowOffsetX = 140;
            this.m_GunShowOffsetY = 150;
            this.m_EffectBornOffset = WeaponGeneralLogicV2.aarm[timeLimit];
            this.m_PunchIntensityRange = WeaponGeneralLogicV2.aarn[timeLimit];
            this.m_PunchRange = WeaponGeneralLogicV2.aaro[timeLimit];
            this.m_PunchFrequencyRange = WeaponGeneralLogicV2.aarp[timeLimit];
            this.m_PunchAngleRange = WeaponGeneralLogicV2.aarq[timeLimit];
            this.m_PunchType = WeaponGeneralLogicV2.aarr[timeLimit];
            this.m_PunchStrength = WeaponGeneralLogicV2.aars[timeLimit];

            GameObject effectPrefab = AssetBundleManager.GetInstance().LoadAsset("Effect/GunFire/GunEffect_04") as GameObject;
            // Created last, so UpdateState can call m_GunFirer.Update only after construction
            // finishes.
            this.m_GunFirer = new GunFirer(2, UnityEngine.Object.Instantiate(effectPrefab) as GameObject, this.m_BoltCountInOneLine, this);
        }

        /// <summary>
        /// Clears shield and knockback speed and re-binds the model script, then enters either the
        /// born state or the running state.
        /// </summary>
        protected override void Reset(bool activated)
        {
            this.m_SkillSheild = 0f;
            this.m_SkillShieldLimit = 0f;
            this.m_OnHitAddSpeedX = 0f;
            this.m_OnHitAddSpeedZ = 0f;
            this.m_ModelController.GetComponent<MonoNPC410Script>().InitState(this);

            // Not activated: start the born timer (0.67 s) in state 0, which UpdateStateCountdown
            // turns into dormant. Activated: skip straight to running with m_Activated set.
            if (!activated)
            {
                this.m_State = StateBorn;
                this.m_Countdown = this.m_TimeOffsetForStateInfo[StateBorn];
                this.OnStateReset();

                this.SetState(1, false);
            }
            else
            {
                this.m_Animator.SetInteger("State", 1);
                this.m_State = 1;
                this.m_Activated = true;
            }

            // Both face timers start at random points between 0 and 5 s, so a group of these NPCs
            // does not change faces in step.
            this.m_InWaitRandomEventShuffleCountdown = UnityEngine.Random.value * 5f;
            this.m_OtherRandomEventShuffleCountdown = UnityEngine.Random.value * 5f;
        }

        protected override void UpdateState()
        {
            // The gun effect keeps updating before the dead or stunned check, so a shot already
            // fired finishes its visuals even then.
            this.m_GunFirer.Update();

            if (this.IsTriggerDieState() || this.IsStunned())
            {
                return;
            }

            this.m_Animator.speed = 1f;
            AnimatorStateInfo animatorStateInfo = this.m_Animator.GetCurrentAnimatorStateInfo(0);
            // Branches on the current base-layer animator state, comparing hashes of the stored
            // full state names; the born state needs no handling.
            if (animatorStateInfo.nameHash == Animator.StringToHash(this.m_BornStateName))
            {
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash(this.m_WaitStateName))
            {
                // A hit during Wait has set m_State to activate; this passes it on to the Animator
                // so the activate clip plays.
                if (this.m_State == StateActivate)
                {
                    this.m_Animator.SetInteger("State", StateActivate);
                }
                this.m_OtherRandomEventShuffleCountdown -= Time.deltaTime;
                if (this.m_OtherRandomEventShuffleCountdown < 0f)
                {
                    this.m_CharacterFaces.ShowFace(5);
                    this.m_OtherRandomEventShuffleCountdown = UnityEngine.Random.value * 5f;
                }
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash(this.m_RunStateName))
            {
                // Outside dash, charge and dying, the Animator is held on running, and its speed
                // is scaled by m_RunMoveLimit over m_RunMoveSpeed (267/267 = 1), dropped to about
                // 77% when IsUltra is true.
                if (this.m_State != StateDash && this.m_State != StateCharge && this.m_State != 3)
                {
                    this.m_Animator.speed = (this.m_RunMoveLimit / this.m_RunMoveSpeed) * ((!this.IsUltra()) ? 1f : 0.7692308f);
                    this.m_Animator.SetInteger("State", 1);
                }
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash(this.m_DieStateName) || 
                    animatorStateInfo.nameHash == Animator.StringToHash(this.m_DieStateName2) || 
                    animatorStateInfo.nameHash == Animator.StringToHash(this.m_DieStateName3))
            {
                this.m_Animator.speed = 1f;
                // Once a die clip plays, the State parameter is set to -1.
                this.m_Animator.SetInteger("State", -1);
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash(this.m_HitStateName))
            {
                this.m_Animator.speed = 1f;
                if (this.m_State != 3)
                {
                    this.m_Animator.SetInteger("State", 1);
                }
            }

            // Layer 2 is switched off only while the base layer plays NPC_410Fire2, and it is on
            // in every other state.
            this.m_Animator.SetLayerWeight(2, (animatorStateInfo.nameHash != Animator.StringToHash("BaseLayer.NPC_410Fire2")) ? 1f : 0f);
            // Hit animations and random faces run only while alive; in state 3 the die face is
            // shown unless the NPC was already removed.
            if (this.m_State != 3)
            {
                if (this.m_IsOnHit)
                {
                    if (this.m_OnHitRetreat)
                    {
                        this.m_Animator.SetBool("OnHitRetreat", true);
                    }
                    else
                    {
                        this.m_Animator.SetBool("OnHit", true);
                    }

                    this.m_CharacterFaces.ShowFace(3);
                }
                else
                {
                    this.m_Animator.SetBool("OnHit", false);
                    this.m_Animator.SetBool("OnHitRetreat", false);
                }

                // The timer goes just below zero once, and then the check below re-rolls it and
                // shows face 2.
                if (this.m_InWaitRandomEventShuffleCountdown >= 0d)
                {
                    this.m_InWaitRandomEventShuffleCountdown -= Time.deltaTime;
                }

                if (this.m_InWaitRandomEventShuffleCountdown < 0f)
                {
                    this.m_InWaitRandomEventShuffleCountdown = UnityEngine.Random.value * 5f;
                    this.m_CharacterFaces.ShowFace(2);
                }
            }
            else if (!this.IsRemoved())
            {
                this.m_CharacterFaces.ShowFace(4);
            }
        }

        protected override void UpdateStateCountdown()
        {
            // Timer-driven state machine: born → dormant, dormant waits for OnDamaged, activate →
            // running, and dash or charge return to running when their time runs out unless dead;
            // any other state ID throws.
            switch (this.m_State)
            {
                case StateBorn:
                    this.m_Countdown -= Time.deltaTime;
                    if (this.m_Countdown <= 0f)
                    {
                        this.m_State = StateDormant;
                    }
                    break;
                // Dormant has no timer and leaves only through OnDamaged.
                case StateDormant:
                    break;
                // Only at the end of the activate clip does the NPC count as activated; until then
                // it cannot be hit or moved.
                case StateActivate:
                    this.m_Countdown -= Time.deltaTime;
                    if (this.m_Countdown <= 0f)
                    {
                        this.m_State = 1;
                        this.m_Activated = true;
                    }
                    break;
                case 1:
                    this.TryImprovingMovingWeight();
                    this.m_TryRunning();
                    break;
                // A dash keeps steering, whereas a charge only counts down; a dash or charge that
                // ends while dead leaves m_State as it was.
                case StateDash:
                    this.TryImprovingMovingWeight();
                    this.m_TryRunning();
                    this.m_Countdown -= Time.deltaTime;
                    if (this.m_Countdown < 0f)
                    {
                        if (!this.IsDead())
                        {
                            this.m_State = 1;
                        }
                    }
                    break;
                case StateCharge:
                    this.m_Countdown -= Time.deltaTime;
                    if (this.m_Countdown < 0f && !this.IsDead())
                    {
                        this.m_State = 1;
                    }
                    break;
                case 3:
                    this.UpdateDieEffect();
                    this.m_Countdown -= Time.deltaTime;
                    // The death effect, six blinks of the die flasher, starts in the last 0.72 s of
                    // the die countdown, and only while it is not running, so it is not restarted
                    // every frame.
                    if (this.m_Countdown <= 0.72f)
                    {
                        if (!this.dieFadeOut.IsFlashing())
                        {
                            this.dieFadeOut.StartFlash(6);
                        }
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Picks a movement destination for the frame. With an aim target, and outside dash or
        /// charge, it updates the offset toward or away from the target, and then it clamps x to
        /// the room and moves.
        /// </summary>
        protected void m_TryRunning()
        {
            if (this.IsMovementLocked() || !this.IsMovable())
            {
                return;
            }

            this.m_AISwitchCountdown -= Time.deltaTime;
            Vector3 npcPosition;
            Vector3 targetPosition;
            float stepX;
            float stepZ;
            bool flag;
            float num3;
            float num4;
            // With no aim target, or during a dash or charge, the previous m_TargetOffset is
            // reused without change.
            if (this.m_AimTarget != null && this.m_State != StateDash && this.m_State != StateCharge)
            {
                npcPosition = this.m_RigidTransform.position;
                targetPosition = this.m_AimTarget.GetPosition();

                // Unit direction toward the target on each axis. Within 5 units on an axis the
                // direction is a random ±1, so the NPC never stalls on a zero sign.
                stepX = (Mathf.Abs(targetPosition.x - npcPosition.x) >= 5f) ? (Mathf.Sign(targetPosition.x - npcPosition.x)) : ((!(UnityEngine.Random.value < 0.5f)) ? -1 : 1);
                stepZ = (Mathf.Abs(targetPosition.z - npcPosition.z) >= 5f) ? (Mathf.Sign(targetPosition.z - npcPosition.z)) : ((!(UnityEngine.Random.value < 0.5f)) ? -1 : 1);
                // True when the target is behind the way the NPC faces and more than 5 units away
                // in x. Example: facing right, target 30 units to the left → stepX = -1 → true.
                flag = ((this.IsFacingRight() && stepX < 0f) || (!this.IsFacingRight() && stepX > 0f)) && Mathf.Abs(targetPosition.x - npcPosition.x) > 5f;

                // Approach logic. A target behind on the same lane (z gap under 100) turns into a
                // dash or a charge, if the NPC is not fleeing or wandering.
                if (this.m_HasReverseIgnored)
                {
                    if (Mathf.Abs(targetPosition.z - npcPosition.z) < 100f && this.m_State != StateDash && this.m_State != StateCharge)
                    {
                        if (!this.IsFleeing())
                        {
                            if (!this.IsWandering())
                            {
                                if (flag)
                                {
                                    this.m_HasReverseIgnored = false;
                                    // Closer than 200 in x, the x offset is cleared, and so only
                                    // the z part counts toward the dash test below.
                                    if (Mathf.Abs(targetPosition.x - npcPosition.x) < 200f)
                                    {
                                        this.m_TargetOffset.x = 0f;
                                        this.m_AISwitchCountdown = 0.5f;
                                    }
                                    // An offset longer than 20 gives a dash that keeps moving this
                                    // frame. Otherwise a charge starts and the method returns at
                                    // once without moving.
                                    if (this.m_TargetOffset.magnitude > 20f)
                                    {
                                        this.m_Animator.SetInteger("State", StateDash);
                                        this.m_State = StateDash;
                                        this.m_Countdown = this.m_TimeOffsetForStateInfo[StateDash];
                                    }
                                    else
                                    {
                                        this.m_Animator.SetInteger("State", StateCharge);
                                        this.m_State = StateCharge;
                                        this.m_Countdown = this.m_TimeOffsetForStateInfo[StateCharge];
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    if (this.m_AISwitchCountdown < 0f && this.m_State != StateDash && this.m_State != StateCharge)
                    {
                        // Every 0.5 s a new offset is picked, random in size up to 200 in x and
                        // 100 in z. On the same lane with the target ahead, the NPC moves toward
                        // it and re-picks after 0.05 s. Otherwise it moves toward the target in x
                        // beyond 500 units and away in x at 500 or closer; for example, at 600 it
                        // goes toward and at 300 away.
                        this.m_AISwitchCountdown = 0.5f;
                        if (Mathf.Abs(targetPosition.z - npcPosition.z) < 100f && !flag)
                        {
                            this.m_TargetOffset = new Vector3(stepX * 200f * UnityEngine.Random.value, 0f, stepZ * 100f * UnityEngine.Random.value);
                            this.m_AISwitchCountdown = 0.05f;
                        }
                        else if (Vector3.Distance(targetPosition, npcPosition) > 500f)
                        {
                            this.m_TargetOffset = new Vector3(stepX * 200f * UnityEngine.Random.value, 0f, stepZ * 100f * UnityEngine.Random.value);
                        }
                        else if (Vector3.Distance(targetPosition, npcPosition) < 800f)
                        {
                            this.m_TargetOffset = new Vector3(-stepX * 200f * UnityEngine.Random.value, 0f, stepZ * 100f * UnityEngine.Random.value);
                        }
                        else
                        {
                            num3 = (!(UnityEngine.Random.value > 0.5f)) ? 1f : -1f;
                            this.m_TargetOffset = new Vector3(num3 * 200f * UnityEngine.Random.value, 0f, stepZ * 100f * UnityEngine.Random.value);
                        }
                    }
                }
                else if (this.m_MovingRight)
                {
                    // Inertia timer: when it runs out, the mode ends and the next frame rolls
                    // again between the two modes.
                    this.m_MovingRightInertiaShuffleCountdown -= Time.deltaTime;
                    if (this.m_MovingRightInertiaShuffleCountdown < 0f)
                    {
                        this.m_MovingRight = false;
                    }

                    if (this.m_AISwitchCountdown < 0f)
                    {
                        this.m_AISwitchCountdown = 0.5f;
                        // Same distance split as the approach logic, but the z direction is always
                        // away from the target: beyond 500 units it moves toward in x, otherwise
                        // away in x.
                        if (Vector3.Distance(targetPosition, npcPosition) > 500f)
                        {
                            this.m_TargetOffset = new Vector3(stepX * 200f * UnityEngine.Random.value, 0f, -stepZ * 100f * UnityEngine.Random.value);
                        }
                        else if (Vector3.Distance(targetPosition, npcPosition) < 800f)
                        {
                            this.m_TargetOffset = new Vector3(-stepX * 200f * UnityEngine.Random.value, 0f, -stepZ * 100f * UnityEngine.Random.value);
                        }
                        else
                        {
                            num4 = (!(UnityEngine.Random.value > 0.5f)) ? 1f : -1f;
                            this.m_TargetOffset = new Vector3(num4 * 200f * UnityEngine.Random.value, 0f, -stepZ * 100f * UnityEngine.Random.value);
                        }
                    }
                }
                else if (UnityEngine.Random.value < this.m_MovingRightWeight)
                {
                    // Neither mode is active: the NPC switches to the approach logic with
                    // probability m_MovingRightWeight (0.8 at start), otherwise it enters the
                    // m_MovingRight mode for a random 1–2 s.
                    this.m_HasReverseIgnored = true;
                }
                else
                {
                    this.m_MovingRight = true;
                    this.m_MovingRightInertiaShuffleCountdown = UnityEngine.Random.value + 1f;
                }
            }

            // Fleeing and wandering offsets take priority over the AI offset. A charmed NPC with
            // no target heads for the player's absolute position instead.
            Vector3 destination = this.m_RigidTransform.position + this.m_TargetOffset;
            if (this.IsFleeing())
            {
                destination = this.m_RigidTransform.position + this.m_FleeOffset;
            }
            else if (this.IsWandering())
            {
                destination = this.m_RigidTransform.position + this.m_WanderOffset;
            }
            else if (this.IsCharmed() && this.m_AimTarget == null)
            {
                destination = MonoBasicLevel.levelManager.GetPlayer().GetPosition();
            }

            // The room range holds the minimum x in .x and the maximum in .y. When it clamps, the
            // AI timer is zeroed so that a new offset is picked on the next frame.
            Vector2 rangeT = MonoBasicLevel.levelManager.GetLimitedRangeTByRoomID(this.GetPosition());
            if (destination.x > rangeT.y)
            {
                this.m_AISwitchCountdown = 0f;
                destination.x = rangeT.y;
            }
            else if (destination.x < rangeT.x)
            {
                this.m_AISwitchCountdown = 0f;
                destination.x = rangeT.x;
            }

            // Only the clamped destination is handed to CollisionManager.kjs, and z is not limited
            // here.
            CollisionManager.kjs(this, destination);
        }

        protected override bool IsDormant()
        {
            // Dormant until activated, which includes the born, dormant and activate states.
            return !this.m_Activated;
        }

        public void SpawnClones()
        {
            Vector3 transform = this.GetPosition();
            NPCManager npcManager = MonoBasicLevel.levelManager.GetNPCManager();
            // Two copies of the same config, placed at this x and at z + 2 and z + 4, share this
            // NPC's difficulty, drop and level lists and unique ID.
            for (int i = 0; i < 2; i++)
            {
                int z = (int)transform.z + (i + 1) * 2;
                int dis = npcManager.CreateNPC(805317376, (int)transform.x, z, true, this.m_Difficulties, this.m_DropCoins, this.m_DropItems, this.m_DropItemByWeights, this.m_LevelParamList, true, this.m_UniqueID);
            }
        }

        public override bool CanBeHit()
        {
            // Cannot be hit before activation, so hits only start the wake-up path in OnDamaged.
            if (!this.m_Activated)
            {
                return false;
            }

            return base.CanBeHit();
        }

        public override void UpdateMovement(float deltaTime)
        {
            // Base movement, and with it knockback speed, is skipped until activation.
            if (this.m_Activated)
            {
                base.UpdateMovement(deltaTime);
            }
        }

        public override bool OnDamaged(ICollision other, AttackData attackData)
        {
            // Before activation, a hit only starts the activate state and timer (0.84 s) from
            // dormant or running, and skips base damage handling. Further hits during activation
            // change nothing, and it still returns true.
            if (!this.m_Activated)
            {
                if (this.m_State == StateDormant || this.m_State == 1)
                {
                    this.m_State = StateActivate;
                    this.m_Animator.SetInteger("State", StateActivate);
                    this.m_Countdown = this.m_TimeOffsetForStateInfo[StateActivate];
                }
                return true;
            }
            return base.OnDamaged(other, attackData);
        }

        public override void ApplyKnockback(int force, float angle)
        {
            if (this.IsDead())
            {
                return;
            }

            // Knockback force is scaled by material, level material and difficulty damage
            // coefficients, then truncated to int; for example, 100 × 0.5 gives 50.
            float damageCoefficient = NPCData.GetDamageCoefficient(MonoBasicLevel.levelManager.GetFightLevelID(), this.GetDifficulty((List<int>)null));
            force = (int)(force * (this.m_RootMaterial * this.m_MaterialCoefficientByLevel * damageCoefficient));

            // No knockback while dying, dashing or charging. In other states the NPC goes to
            // activate or running and gets a velocity push along angle (radians), and retreat is
            // flagged for the hit animation.
            if (this.m_State != 3)
            {
                if (this.m_State != StateDash && this.m_State != StateCharge)
                {
                    this.m_State = (!this.m_Activated) ? StateActivate : 1;
                    if (this.m_FrozenFlag)
                    {
                        this.m_FrozenFlag = false;
                        this.UnfreezeFrozenAnimation();
                    }

                    this.m_OnHitAddSpeedX += force * Mathf.Cos(angle);
                    this.m_OnHitAddSpeedZ += force * Mathf.Sin(angle);
                    this.m_OnHitRetreat = true;
                }
            }
        }

        protected override void SubscribeInteractiveEvents()
        {
            // Registers this NPC against its aim target for the listed interactive event IDs.
            InteractiveManager.SubscribeInteractiveEvents(this, this.m_AimTarget as ICollision, new int[]
            {
                1, 12, 29, 30, 31, 33, 41
            });
        }

        protected override bool CheckBornFinished()
        {
            bool flag = base.CheckBornFinished();
            return flag;
        }

        public override void UnfreezeFrozenAnimation()
        {
            base.UnfreezeFrozenAnimation();
        }

        public override void OnDie(bool immediate, bool byPlayer)
        {
            // Base death handling runs first, and then the die clip is requested only if the NPC
            // still exists.
            base.OnDie(immediate, byPlayer);
            if (!this.IsRemoved())
            {
                this.m_Animator.SetInteger("State", 3);
            }
        }

        public override void OnRecycle()
        {
            base.OnRecycle();
        }

        public void shootbullet()
        {
            // No shot is fired while fleeing or wandering.
            if (!this.IsFleeing() && !this.IsWandering())
            {
                this.FireBullets();
            }
        }

        /// <summary>
        /// Starts the bolt effect at the muzzle, which sits m_GunShowOffsetX behind the body centre
        /// on the facing side and m_GunShowOffsetY above it. It then throws the bullet cases out at
        /// the mirrored effect offset.
        /// </summary>
        protected void StartGunFire(float[] offsetAngles, float[] boltLenghts, Vector3[] explosionPosition, bool facingRight)
        {
            // The muzzle side follows IsFacingRight, while the bolt direction and effect mirroring
            // follow the facingRight argument.
            Vector3 transform = this.GetPosition();
            float x = transform.x;
            float y = transform.y;
            float z = transform.z;

            if (this.IsFacingRight())
            {
                x -= this.m_GunShowOffsetX;
            }
            else
            {
                x += this.m_GunShowOffsetX;
            }

            y += this.m_GunShowOffsetY;
            this.m_GunFirer.Fire(x, y, z, boltLenghts, offsetAngles, explosionPosition, facingRight);
            Vector3 gunOffset = this.m_EffectBornOffset;

            if (facingRight)
            {
                gunOffset.x = -gunOffset.x;
            }

            MonoBasicLevel.levelManager.GetFx().createBulletCaseFlyWorldSfx(transform + gunOffset, this.IsFacingRight(), this.m_PunchIntensityRange, this.m_PunchRange, this.m_PunchFrequencyRange, this.m_PunchAngleRange, this.m_PunchType, this.m_PunchStrength);
        }

        protected void FireBullets()
        {
            // One entry per bolt in each array: list holds signed bolt lengths, list2 the
            // explosion positions relative to the NPC, and list3 the display angles.
            float[] list = new float[m_BoltCountInOneLine];
            Vector3[] list2 = new Vector3[m_BoltCountInOneLine];
            float[] list3 = new float[m_BoltCountInOneLine];

            // Bolts fan evenly from +m_AngleSpread downward in steps of 2·spread/count. For
            // example, a spread of 10 with 4 bolts gives 10, 5, 0 and -5 degrees before jitter.
            float offsetAngle = m_AngleSpread * 2f / m_BoltCountInOneLine;
            float num2 = 0f;

            for (int i = 0; i < m_BoltCountInOneLine; i++)
            {
                float offsetAngle2 = m_AngleSpread - offsetAngle * i;
                // Each angle is jittered by ±m_AngleRandomRange degrees and converted to radians.
                // The display angle is squashed by the perspective ratio.
                float angleRandom = UnityEngine.Random.Range(offsetAngle2 - m_AngleRandomRange, offsetAngle2 + m_AngleRandomRange) * 0.017453292f;
                list3[i] = angleRandom * LevelConstants.PerspectiveRatio;

                // Facing right mirrors the angle about the vertical axis, to π - a for positive
                // angles and -π - a otherwise, and 0 maps to -π; the display angle is mirrored the
                // same way.
                if (this.IsFacingRight())
                {
                    if (angleRandom > 0f)
                    {
                        angleRandom = Mathf.PI - angleRandom;
                        list3[i] = Mathf.PI - list3[i];
                    }
                    else
                    {
                        angleRandom = -Mathf.PI - angleRandom;
                        list3[i] = -Mathf.PI - list3[i];
                    }
                }

                List<ICollision> list4 = new List<ICollision>();
                // The ray hits player layers, or NPC layers when charmed, and yields at most one
                // collision per bolt.
                int[] layers = (!this.IsCharmed()) ? EntityData.PlayerLayerMask : EntityData.NPCLayerMask;
                ICollision collision = CollisionManager.CastWeaponRay(this, angleRandom, layers);

                if (collision != null)
                {
                    list4.Add(collision);
                }

                // A miss draws a bolt two camera widths long, negative when facing right, ending
                // at that distance along the angle with y taken from z times the perspective
                // ratio.
                list[i] = GlobalVars.GetCameraWidth() * 2;
                if (this.IsFacingRight())
                {
                    list[i] = -list[i];
                }

                Vector3 pos3 = this.GetPosition();
                list2[i] = pos3;
                list2[i].x += Mathf.Abs(list[i]) * Mathf.Cos(angleRandom);
                list2[i].z += Mathf.Abs(list[i]) * Mathf.Sin(angleRandom);
                list2[i].y = list2[i].z * LevelConstants.PerspectiveRatio;
                list2[i] -= pos3;

                ICollision collision2;
                if (list4.Count > 0)
                {
                    // On a hit, the bolt length becomes the signed x distance to the target and
                    // the explosion is placed at the target. A zero distance is replaced by ±1 in
                    // the facing direction, so the length is never zero.
                    num2 = list4[0].GetPosition().x - pos3.x;
                    if (num2 == 0f)
                    {
                        if (this.IsFacingRight())
                        {
                            num2 = -1f;
                        }
                        else
                        {
                            num2 = 1f;
                        }
                    }

                    list2[i] = list4[0].GetPosition() - pos3;
                    list[i] = num2;
                }

                using (List<ICollision>.Enumerator enumerator = list4.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        collision2 = enumerator.Current;
                        // Each hit collision is dealt damage once with the single event ID 1.
                        InteractiveManager.DealDamage(this, collision2, new int[] { 1 });
                    }
                }
            }

            // The visuals are started only after all rays are resolved, and then the state is set
            // to 0 through SetState.
            this.StartGunFire(list3, list, list2, this.IsFacingRight());
            this.SetState(0, false);
        }
    }
}
