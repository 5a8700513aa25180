/*
 * Drives one enemy type whose special move is a chain pull: it walks toward its target, and when
 * the target is close in depth it stops, throws a chain forward, and can drag a player back in
 * front of itself. The per-frame hooks split the work: UpdateAnimationState syncs animator
 * parameters and starts the pull, StateUpdate runs the numbered state machine (0 birth, 1 move, 2
 * hit retreat, 3 the dieFadeOut state, 6 pull), and OnHitRetreatUpdate handles the close-range
 * push during retreat. A spawned chain object, goEntity, is shared across states and is destroyed
 * by every state except pull.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC_140 : BaseNPCG
    {
        protected const int OBJECT_FAKE_TARGET = 6;

        protected const int OBJECT_STATE_DUMMY_PULL = 4;

        protected const float DUMMY_DURATION = 5f;

        protected int iNpcTypeId;

        /// <summary>
        /// Countdown that blocks a hit retreat; state 1 may switch to state 2 only once it drops
        /// below zero. It is reset to the limiter when a push ends.
        /// </summary>
        private float fRetreatBlockTime;
        /// <summary>
        /// Cooldown before another pull may start. It only counts down in state 1 and is checked in
        /// UpdateAnimationState.
        /// </summary>
        private float fChangeDummyPositionTimer;
        protected float fRetreatBlockTime_LIMITER = 2f;
        protected float fChangeDummyPositionTimer_LIMITER = 3f;
        protected float fPredictCDLimiter = 3f;
        protected float fPredictLargeScale = 10f;
        protected float fPredictScaleThrethold = 20f;
        protected float fPullSpeed = 750f;
        protected float fPullSpecialRatio = 0.99f;
        protected float fPullExtendTime = 0.26f;
        protected float fPullTime = 1.25f;
        protected float fPullDownTime = 0.0833f;
        protected float fPullDuration = 2.17f;
        /// <summary>
        /// World position of the chain tip. Its x distance from vPullTarOri is the chain's current
        /// length, which drives the chain mesh scale after each StateUpdate.
        /// </summary>
        protected Vector3 vPullTar;
        /// <summary>
        /// Chain origin, read from the FrontChain bone when the chain is spawned.
        /// </summary>
        protected Vector3 vPullTarOri;
        /// <summary>
        /// Tip position at the end of the extend phase (or at the moment a player is caught), used
        /// as the start of the retract lerp.
        /// </summary>
        protected Vector3 vPullTarLast;
        protected float fHitEmoteTimer;
        /// <summary>
        /// Chain visual spawned during a pull; null whenever no chain is shown.
        /// </summary>
        protected GameObject goEntity;

        /// <summary>
        /// Chain mesh offset from the bone for a left-facing NPC; its x is mirrored when facing
        /// right.
        /// </summary>
        protected Vector3 vSanguis10922Offset = new Vector3(-43.3f, 1.3f, -1f);

        /// <summary>
        /// Chain length that maps to an x scale of 1 on the chain mesh.
        /// </summary>
        protected float fFullDistance = 72f;

        protected string szStatePullName;

        public NPC_140(GameObject entityPrefab, int lv, int appears, bool isFakeDie, int route, List<int> incomes, List<int> combat, List<int> attacked, List<int> death, List<int> other, bool isActive, bool revenger, int poolType) : base()
        {
            int curLevel = MonoBasicLevel.levelManager.GetLevelId();
            this.iNpcTypeId = 805309696;
            this.iExp = 60;
            this.maxHP = NPC_140_Data.GetNPCHP(curLevel);
            this.iAttack = 100;
            this.fAnimationMoveSpeed = 70f;
            this.fMoveSpeed = 80f;
            this.fRunSpeed = 120f;
            this.fWeight = 1f;
            this.fAttackRange = 866f;
            this.lootLevel = NPC_140_Data.GetNPCLv(curLevel);
            this.actEffectLevel = NPC_140_Data.GetActEffectLevel(curLevel);
            this.fDebriDelayTime = 0.4f;
            this.fDebriDis = 90f;
            this.fDebriMaxSpeed = 45f;
            this.fDebriForce = 100f;
            this.fDebriXZScale = 0.8f;
            this.iDefense = NPC_140_Data.GetNPCDefense(curLevel);
            // Init must run before recover is built and InitState is called, because InitState
            // reads recover[0].
            this.Init(entityPrefab, this.iNpcTypeId, lv, appears, route, incomes, combat, attacked, death, other, isActive, revenger, poolType);
            // Per-state durations indexed by iObjectState. The shown code reads index 0 (birth,
            // 0.6 s), 2 (retreat) and 6 (pull, matching fPullDuration).
            this.recover = new float[] { 0.6f, 0f, 0f, 3.4f, 3.4f, 3.4f, 0f };
            this.recover[2] = 0.936f; // state2 time
            this.recover[6] = 2.17f; // state6 time
            this.InitState(isFakeDie);
            this.sPlayerBirth = "BaseLayer.NPC_140Born";
            this.sStateRun = "BaseLayer.NPC_140Run";
            this.sStateAtk = "BaseLayer.NPC_140Attack";
            this.sPlayerDie1 = "BaseLayer.NPC_140Die_1";
            this.sPlayerDie2 = "BaseLayer.NPC_140Die_2";
            this.szStatePullName = "BaseLayer.NPC_140Pull";

            // The chain sound is appended to audioList. The pull code later checks audioList[4]
            // and plays sound 4.
            AudioSource audioChain = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPCEffect/Chain"))).GetComponent<AudioSource>();
            audioChain.loop = false;
            this.audioList.Add(audioChain);
            // Enlarged NPCs are scaled by 1.3, so the chain's full length and bone offset grow to
            // match. For example, fFullDistance becomes 93.6.
            if (this.IsEnlarged())
            {
                fFullDistance *= 1.3f;
                vSanguis10922Offset *= 1.3f;
            }
        }

        protected override void InitState(bool isFakeDie)
        {
            this.curHurtState = 0;
            this.fightIdleTimer = 0f;
            this.fDebriTimer = 0f;
            this.isDebriHitter = false;
            this.fRetreatBlockTime = fRetreatBlockTime_LIMITER;
            this.fHitSpeedX = 0f;
            this.fHitSpeedY = 0f;
            // A normal spawn plays the birth phase for recover[0] seconds. A fake-die respawn
            // skips it and goes straight to moving.
            if (!isFakeDie)
            {
                this.iObjectState = 0;
                this.fObjectStateTimer = recover[0];
                this.PlayBirthEffect();
                this.PlaySound(1, false);
            } else
            {
                this.ani.SetInteger("State", 1);
                this.iObjectState = 1;
            }
            // Random 0–5 s delay before the first idle hit emote.
            this.fHitEmoteTimer = UnityEngine.Random.value * 5f;
            // Gives a 3 s grace period in state 1 before the first pull can begin.
            this.fChangeDummyPositionTimer = fPredictCDLimiter;
        }

        protected override void UpdateAnimationState()
        {
            // Banned or escaping NPCs keep their animator untouched this frame.
            if (IsObjectBanned() || IsEscape()) {
                return;
            }
            // Each branch below may override this default speed.
            ani.speed = 1;
            AnimatorStateInfo aniStateInfo = ani.GetCurrentAnimatorStateInfo(0);
            if (aniStateInfo.nameHash == Animator.StringToHash(sPlayerBirth)) {
            } else if (aniStateInfo.nameHash == Animator.StringToHash(sStateRun)) {
                if (iObjectState != 2 && iObjectState != 3) {
                    // Matches the walk cycle to the move speed. 80/70 gives about 1.143. Enlarged
                    // NPCs also multiply by 0.7692308 (1/1.3), giving about 0.879, because they
                    // cover more ground per cycle.
                    ani.speed = fMoveSpeed / fAnimationMoveSpeed * (!this.IsEnlarged() ? 1f : 0.7692308f);
                    ani.SetInteger("State", 1);
                    if (!this.IsPowerObjectLock() && !this.IsInTide() && !this.IsBlownAway()) {
                        // The pull starts here, not in StateUpdate. It needs the cooldown to have
                        // expired, an initialised target within fPredictScaleThrethold (20) in z,
                        // and no sub-dummy. The cooldown is then reset to 3 s and the state timer
                        // to recover[6].
                        if (!this.IsAttackBlocked() && fChangeDummyPositionTimer <= 0f) {
                            if (IsInited()) {
                                Vector3 npcDistanceVec = this.dummy.GetViewObjPosition();
                                if (Mathf.Abs(npcDistanceVec.z - (this.transform).position.z) < fPredictScaleThrethold) {
                                    if (!this.IsSubDummyInited()) {
                                        this.fChangeDummyPositionTimer = fChangeDummyPositionTimer_LIMITER;
                                        this.iObjectState = 6;
                                        this.fObjectStateTimer = this.recover[6];
                                        this.ani.SetInteger("State", 6);
                                        this.ani.speed = 1f;
                                    }
                                }
                            }
                        }
                    }
                }
            } else if (aniStateInfo.nameHash == Animator.StringToHash(szStatePullName)) {
            }
            else if (aniStateInfo.nameHash == Animator.StringToHash(sPlayerDie1) || aniStateInfo.nameHash == Animator.StringToHash(sPlayerDie2)) {
                // Death animations play slightly faster, and State -1 keeps the animator from
                // leaving them.
                ani.speed = 1.2f;
                ani.SetInteger("State", -1);
                if (!IsFeverActive()) {
                    odx.kji(4);
                }
            } else if (aniStateInfo.nameHash == Animator.StringToHash(sStateAtk)) {
                // After one attack, State is pushed back to 1 so the attack does not loop, unless
                // the NPC is in state 3.
                ani.speed = 1.25f;
                if (this.iObjectState != 3) {
                    ani.SetInteger("State", 1);
                }
            }
            // Hit reactions and idle emotes are suppressed in state 3.
            if (iObjectState != 3)
            {
                // bOnHitRetreat, set by ObjectBeAttacked, picks the retreat variant of the hit
                // animation. Both flags are cleared on frames without a hit.
                if (bOnHit)
                {
                    if (bOnHitRetreat)
                    {
                        ani.SetBool("OnHitRetreat", true);
                    }
                    else
                    {
                        ani.SetBool("OnHit", true);
                    }
                    odx.kji(3);
                }
                else
                {
                    ani.SetBool("OnHit", false);
                    ani.SetBool("OnHitRetreat", false);
                }
                // The emote timer counts down. When it goes negative it is re-rolled to 0–5 s and
                // fires emote 2.
                if (this.fHitEmoteTimer >= 0f)
                {
                    this.fHitEmoteTimer -= Time.deltaTime;
                }
                if (this.fHitEmoteTimer < 0f)
                {
                    this.fHitEmoteTimer = UnityEngine.Random.value * 5f;
                    this.odx.kji(2);
                }
            }
        }

        protected override void StateUpdate()
        {
            AnimatorStateInfo aniState;
            switch (this.iObjectState)
            {
                // Birth phase: waits recover[0] seconds, then moves.
                case 0:
                    this.fObjectStateTimer -= Time.deltaTime;
                    if (this.fObjectStateTimer <= 0f)
                    {
                        this.iObjectState = 1;
                    }
                    break;
                case 1:
                    // Both countdowns advance only while moving, so retreat blocking and the pull
                    // cooldown pause during other states.
                    this.fRetreatBlockTime -= Time.deltaTime;
                    this.fChangeDummyPositionTimer -= Time.deltaTime;
                    this.UpdateMovement(Time.deltaTime);
                    this.UpdateDummyPosition();
                    // A retreat needs the NPC free of tide, power lock and blow-away, IsNoCrash
                    // true, and the block timer expired.
                    if (!this.IsPowerObjectLock() && !this.IsInTide() && !this.IsBlownAway() && this.IsNoCrash() && this.fRetreatBlockTime < 0f)
                    {
                        // set state to 2
                        this.iObjectState = 2;
                        this.fObjectStateTimer = this.recover[2];
                        this.ani.SetInteger("State", 2);
                    }
                    // Moving never shows a chain, so any chain left over from a pull or retreat is
                    // removed here.
                    if (this.goEntity != null)
                    {
                        UnityEngine.Object.Destroy(this.goEntity);
                        this.goEntity = null;
                    }
                    break;
                // Pull state. It leaves to state 1 when recover[6] (2.17 s) runs out. Otherwise it
                // runs only while the animator is really in the pull clip.
                case 6:
                    aniState = this.ani.GetCurrentAnimatorStateInfo(0);
                    this.fObjectStateTimer -= Time.deltaTime;
                    if (this.fObjectStateTimer < 0f)
                    {
                        this.iObjectState = 1;
                    }
                    else if (aniState.nameHash == UnityEngine.Animator.StringToHash(this.szStatePullName))
                    {
                        this.fRetreatBlockTime -= Time.deltaTime;
                        if (!this.IsPowerObjectLock() && !this.IsInTide() && !this.IsBlownAway())
                        {
                            // aniStateIntF is the time in seconds into the current loop of the
                            // pull clip: the fractional part of normalizedTime times 2.17. For
                            // example, normalizedTime 1.5 gives 0.5 × 2.17 = 1.085 s.
                            int aniStateInt = (int)aniState.normalizedTime;
                            float aniStateIntF = ((float)aniState.normalizedTime - aniStateInt) * recover[6];
                            // A retreat can still interrupt the pull; the chain is removed at
                            // once.
                            if (this.IsNoCrash() && this.fRetreatBlockTime < 0f)
                            {
                                this.iObjectState = 2;
                                this.fObjectStateTimer = this.recover[2];
                                this.ani.SetInteger("State", 2);
                                if (this.goEntity != null)
                                {
                                    UnityEngine.Object.Destroy(this.goEntity);
                                    this.goEntity = null;
                                }
                            }
                            else if (aniStateIntF > this.fPullSpecialRatio)
                            {
                                bool playerPulled = false;
                                if (this.IsInited())
                                {
                                    // A player is caught only once the chain has reached past the
                                    // player's x, measured from the chain origin, and the player
                                    // is within 20 in z and not already caught (appl()).
                                    if (Mathf.Abs(this.vPullTar.x - this.vPullTarOri.x) > Mathf.Abs(this.dummy.GetViewObjPosition().x - this.vPullTarOri.x))
                                    {
                                        if (Mathf.Abs(this.vPullTar.z - this.dummy.GetViewObjPosition().z) < this.fPredictScaleThrethold && this.dummy is BasicPlayer && !(this.dummy as BasicPlayer).appl())
                                        {
                                            this.vPullTar.x = this.dummy.GetViewObjPosition().x;
                                            // remainTime is how much of the extend phase is left.
                                            // While it is positive, aniCurveValue is the full
                                            // retract time of 0.0833 s. Otherwise it is shortened
                                            // by the overrun; for example, t = 1.30 gives −0.05
                                            // and 0.0333.
                                            float remainTime = this.fPullTime - aniStateIntF;
                                            float aniCurveValue = (!(remainTime > 0f)) ? this.fPullDownTime + remainTime : this.fPullDownTime;
                                            (this.dummy as BasicPlayer).uap(remainTime,
                                                aniCurveValue,
                                                this.transform.position + new Vector3(this.IsFaceToLeft() ? -60f : 60f, 0f, 0f));
                                            // Remembering the tip here lets a retract start from
                                            // the catch point.
                                            this.vPullTarLast = this.vPullTar;
                                            playerPulled = true;
                                        }
                                    }
                                }
                                if (!playerPulled)
                                {
                                    if (aniStateIntF < this.fPullTime)
                                    {
                                        // The chain is spawned once per pull, on the first frame
                                        // past 0.99 s. It is parented to the arm bone so it
                                        // follows the animation, and the sound is not restarted if
                                        // it is still playing.
                                        if (this.goEntity == null && this.iObjectState != 3)
                                        {
                                            this.goEntity = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("NPC/NPC_140/NPC_140_Chains"));
                                            if (this.IsEnlarged())
                                            {
                                                this.goEntity.transform.localScale *= 1.3f;
                                            }
                                            this.vPullTarOri = this.transform.Find("Body/UpBody/FrontArm/FrontArmDown/BackChain/FrontChain").position;
                                            this.vPullTar = this.vPullTarOri;
                                            Vector3 offsetOri = this.vSanguis10922Offset;
                                            if (!this.IsFaceToLeft())
                                            {
                                                offsetOri.x = -offsetOri.x;
                                            }
                                            this.goEntity.transform.position = this.vPullTar + offsetOri;
                                            this.goEntity.transform.parent = this.transform.Find("Body/UpBody/FrontArm/FrontArmDown/BackChain/FrontChain");
                                            if (!this.audioList[4].isPlaying)
                                            {
                                                this.PlaySound(4, false);
                                            }
                                        }
                                        // Extend phase. The tip moves from the origin to 750 units
                                        // ahead. The factor is 1 − (1.25 − t)/0.26: t = 0.99 gives
                                        // 0, t = 1.12 gives 0.5 (375 units), and t = 1.25 gives 1.
                                        // The tip freezes once a player is caught.
                                        if (!(this.dummy is BasicPlayer) || !(this.dummy as BasicPlayer).appl())
                                        {
                                            this.vPullTar = Vector3.Lerp(this.vPullTarOri, this.vPullTarOri + new Vector3(!IsFaceToLeft() ? this.fPullSpeed : -this.fPullSpeed, 0f, 0f), 1f - (this.fPullTime - aniStateIntF) / this.fPullExtendTime);
                                            this.vPullTarLast = this.vPullTar;
                                        }
                                    }
                                    else if (aniStateIntF >= this.fPullTime && aniStateIntF < this.fPullTime + this.fPullDownTime)
                                    {
                                        // Retract phase over 0.0833 s. The factor goes from 0 at t
                                        // = 1.25 to 1 at t ≈ 1.333, bringing the tip back to the
                                        // origin.
                                        this.vPullTar = Vector3.Lerp(this.vPullTarLast, this.vPullTarOri, 1f - (this.fPullTime + this.fPullDownTime - aniStateIntF) / this.fPullDownTime);
                                    }
                                    else if (aniStateIntF >= this.fPullTime + this.fPullDownTime)
                                    {
                                        if (this.goEntity != null)
                                        {
                                            UnityEngine.Object.Destroy(this.goEntity);
                                            this.goEntity = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 2:
                    // Hit retreat: it may push the target away, and it returns to moving after
                    // recover[2] unless the NPC is dead.
                    this.OnHitRetreatUpdate();
                    this.fObjectStateTimer -= Time.deltaTime;
                    if (this.fObjectStateTimer < 0f)
                    {
                        if (!this.IsDead())
                        {
                            this.iObjectState = 1;
                        }
                    }
                    if (this.goEntity != null)
                    {
                        UnityEngine.Object.Destroy(this.goEntity);
                        this.goEntity = null;
                    }
                    break;
                case 3:
                    // The dieFadeOut flash starts once the timer reaches 0.72 s. IsFlashing keeps
                    // it from restarting every frame.
                    this.UpdateInAttackArea();
                    this.fObjectStateTimer -= Time.deltaTime;
                    if (this.fObjectStateTimer <= 0.719999969f)
                    {
                        if (!this.dieFadeOut.IsFlashing())
                        {
                            this.dieFadeOut.StartFlash(6);
                        }
                    }
                    break;
                // Only states 0, 1, 2, 3 and 6 are handled. Any other value, including 4 and 5,
                // throws.
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // Stretches the chain mesh to the tip distance. A 750-unit reach over fFullDistance 72
            // gives an x scale of about 10.4. The UV x is set to the scale ratio so the texture
            // grows with the length instead of stretching.
            if (this.goEntity != null)
            {
                this.goEntity.transform.SetScaleX(Mathf.Abs(this.vPullTar.x - this.vPullTarOri.x) / this.fFullDistance);
                Mesh mesh = this.goEntity.GetComponent<MeshFilter>().mesh;
                // mesh.uv returns a copy, so the edited array must be assigned back.
                Vector2[] uv = mesh.uv;
                uv[1].x = this.goEntity.transform.localScale.x / this.goEntity.transform.localScale.z;
                // Which UV corner receives the new x depends on GlobalVars.Step09_CurFacePlayer.
                if (GlobalVars.Step09_CurFacePlayer == 1)
                {
                    uv[3].x = uv[1].x;
                }
                else
                {
                    uv[2].x = uv[1].x;
                }
                mesh.uv = uv;
            }
        }

        protected override void OnHitRetreatUpdate()
        {
            if (!IsInited()) {
                return;
            }
            Vector3 dummyNPCPosition = this.dummy.GetViewObjPosition();
            // During a push, the NPC keeps facing the target by setting the sign of scale x, using
            // the z scale as its magnitude: negative when the target is to the right, positive
            // when it is to the left.
            if (this.isDebriHitter)
            {                
                float viewPlusMinus = dummyNPCPosition.x - transform.position.x;
                if (viewPlusMinus > 0f && this.transform.localScale.x > 0f)
                {
                    this.transform.SetScaleX(-transform.localScale.z);
                }
                else if (viewPlusMinus < 0f && this.transform.localScale.x < 0f)
                {
                    this.transform.SetScaleX(transform.localScale.z);
                }
                this.fDebriTimer -= Time.deltaTime;
                // When the push delay ends, colliders and pushing are restored, and the retreat
                // block is reset to its full 2 s.
                if (this.fDebriTimer <= 0f)
                {
                    this.StopPushing();
                    this.EnableAllCollider();
                    this.UpdateColliderAreaTransform();
                    this.isDebriHitter = false;
                    this.fDebriTimer = 0f;
                    this.fRetreatBlockTime = fRetreatBlockTime_LIMITER;
                }
            }
            else
            {
                // A push can only start while the block timer differs from its freshly reset
                // value. The exact float comparison holds because the reset assigns the same
                // field.
                if (this.fRetreatBlockTime != fRetreatBlockTime_LIMITER)
                {
                    // Distance on an ellipse: z is scaled by fDebriXZScale (0.8). For example, dx
                    // = 60 and dz = 50 give √(60² + 40²) ≈ 72.1, inside fDebriDis 90 plus the
                    // target's own value.
                    if (Vector2.Distance(new Vector2(0f, 0f), new Vector2(dummyNPCPosition.x - transform.position.x, (dummyNPCPosition.z - transform.position.z) * this.fDebriXZScale)) < this.fDebriDis + dummy.__n452ba1ddef80246c48be7690())
                    {
                        this.isDebriHitter = true;
                        fDebriTimer = this.fDebriDelayTime;
                        this.fRetreatBlockTime = 0f;
                    }
                }
            }
        }

        protected void UpdateDummyPosition()
        {
            // A locked position leaves the movement goal untouched.
            if (this.IsPositionLocked())
            {
                return;
            }
            // This local shadows the dummy field, which is reached through this.dummy. It holds
            // the movement goal, not the target object.
            Vector3 dummy = this.transform.position;
            if (this.IsInited())
            {
                dummy = this.dummy.GetViewObjPosition();
            }
            else if (this.IsSubDummyInited())
            {
                dummy = MonoBasicLevel.levelManager.GetPlayer().GetViewObjPosition();
            }
            else
            {
                dummy = MonoBasicLevel.levelManager.GetPlayer().GetViewObjPosition();
            }
            // External forces override the chase: the goal becomes the current position plus the
            // force's velocity.
            if (this.IsInTide()) {
                dummy = this.transform.position + this.vTideSpeed;
            } else if (this.IsPowerObjectLock()) {
                dummy = this.transform.position + this.vPowerObjectSpeed;
            } else if (this.IsBlownAway()) {
                dummy = this.transform.position + this.vBlownSpeed;
            }
            CollisionManager.kjs(this, dummy);
        }

        public override void ObjectBeAttacked(int ocitations, float defaultMathValue)
        {
            if (this.IsDead()) {
                return;
            }
            // Incoming damage is scaled by the catch time, the damage multiplier and the level's
            // rate for this income index, then truncated to an int.
            ocitations = (int)(ocitations * (this.fCatchTime * this.damageDone * NPCData.GetDamageRate(MonoBasicLevel.levelManager.GetLevelId(), this.GetIncomeIndex(null))));
            // A pull (state 6) or state 3 takes no knockback. Otherwise, any push in progress is
            // cancelled and the NPC is forced back to moving. The hit speed then grows along the
            // angle (radians); for example, 10 at angle 0 adds 10 to fHitSpeedX.
            if (this.iObjectState != 3 && this.iObjectState != 6)
            {
                this.iObjectState = 1;
                if (this.isDebriHitter)
                {
                    this.isDebriHitter = false;
                    this.UpdateColliderAreaTransform();
                }
                this.fHitSpeedX += ocitations * Mathf.Cos(defaultMathValue);
                this.fHitSpeedY += ocitations * Mathf.Sin(defaultMathValue);
                this.bOnHitRetreat = true;
            }
        }

        protected override void EnableAllCollider()
        {
            List<int> interactions = new List<int>();
            interactions.Add(1);
            interactions.Add(12);
            interactions.Add(29);
            interactions.Add(30);
            interactions.Add(31);
            interactions.Add(33);
            interactions.Add(41);
            // In rage, one extra interaction id is added to the set.
            if (this.IsRage())
            {
                interactions.Add(21);
            }
            InteractiveManager.Interact(this, this.dummy as ICollision, interactions.ToArray());
        }

        protected override bool IsNoCrash()
        {
            bool noCrash = base.IsNoCrash();
            return noCrash;
        }

        public override void UpdateColliderAreaTransform()
        {
            base.UpdateColliderAreaTransform();
        }

        public override void Die(bool withEffect, bool withDrop)
        {
            // A player caught mid-pull (appl() true) is released through ucx() before the NPC
            // dies.
            if (this.iObjectState == 6)
            {
                if (this.dummy is BasicPlayer)
                {
                    if ((this.dummy as BasicPlayer).appl())
                    {
                        (this.dummy as BasicPlayer).ucx();
                    }
                }
            }
            if (this.goEntity != null)
            {
                UnityEngine.Object.Destroy(this.goEntity);
                this.goEntity = null;
            }
            // The death animation is chosen only when fever is inactive: 55% for State 4 and 45%
            // for State 3, while a heavy death always uses State 4.
            base.Die(withEffect, withDrop);
            if (!this.IsFeverActive())
            {
                int dieState;
                float dieRandom = UnityEngine.Random.value;
                if (dieRandom < 0.55)
                {
                    dieState = 4;
                }
                else
                {
                    dieState = 3;
                }
                if (this.bHeavyDeath)
                {
                    dieState = 4;
                }
                this.ani.SetInteger("State", dieState);
            }
        }

        public override void AttackTarget(IAttackeeV2 target)
        {
            // Normal attacks are suppressed during the pull, so a caught player is not also
            // struck.
            if (this.iObjectState != 6)
            {
                base.AttackTarget(target);
            }
        }

        /// <summary>
        /// Collider and push sizes are fixed at 20 × 20 × 5 and are not scaled for enlarged NPCs.
        /// </summary>
        public override float GetColliderWidth()
        {
            return 20f;
        }

        public override float GetColliderHeight()
        {
            return 20f;
        }

        public override float GetColliderDepth()
        {
            return 5f;
        }

        public override float GetPushWidth()
        {
            return 20f;
        }

        public override float GetPushHeight()
        {
            return 20f;
        }

        public override float GetPushDepth()
        {
            return 5f;
        }
    }
}
