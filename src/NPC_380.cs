/*
 * An enemy type that keeps a jittered distance from the local player, now and then switches into a
 * skill state, and takes part in a group skill coordinated through static fields. The constructor
 * reads tuning that depends on the level and on a controller chance, then setDefaultState resets
 * the counters and the particle effect for each life. Every frame UpdateMinion runs a small state
 * machine (0 born, 1 normal, 2 using ability, 3 used ability), while CheckFunc matches animator
 * parameters and the effect to whichever clip is playing. The static phase3InvokerUpdate runs the
 * shared group skill: it pushes NPC_380 instances into the skill state, then at each interval
 * picks one at random to run phase3End, which calls SkillCount 1.2 seconds later. npcCount goes up
 * in the constructor and down in endExceptionState, and the rain effects are cleared once it is
 * zero or less.
 */
namespace QuavaVan
{
    using QuavaVan.Config;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// The IWeaponWeaker members return allotCooldown as the ratio and allotTime as the duration.
    /// </summary>
    public class NPC_380 : BaseNPCG, IWeaponWeaker
    {
        //magic numbers
        protected const int ANTI_INTERSECTION_LEVEL = 4;
        protected const float UNK_BREAK_CHAIN_TIME = 5f;
        /// <summary>
        /// With MAX_POSITION_INTERVAL this forms the distance band used by UpdateMovement_Phase1:
        /// inside 300 the NPC backs away from the player, beyond 600 it heads straight at the
        /// player, and in between it wanders.
        /// </summary>
        protected const float MIN_POSITION_INTERVAL = 300f;
        protected const float MAX_POSITION_INTERVAL = 600f;
        /// <summary>
        /// Caps each axis of the back-off offset and is the z gap below which the z offset is
        /// recomputed.
        /// </summary>
        protected const float MAX_VALID_POSITION_RADIUS = 200f;
        /// <summary>
        /// A z gap above this makes the z offset point back toward the player.
        /// </summary>
        protected const float ANTI_INTERSECTION_RADIUS = 400f;

        /// <summary>
        /// Copied into deadAnimations[2] in the constructor, so it sets how many seconds state 2
        /// lasts.
        /// </summary>
        protected const float valid_param7 = 2f;
        /// <summary>
        /// These values are also written to the animator's "State" integer; elsewhere the code
        /// writes 0, -1 and 3 to 5 as well.
        /// </summary>
        protected const int STATE_NORMAL = 1;
        protected const int STATE_USE_ABILITY = 2;
        protected const int STATE_USED_ABILITY = 3;

        protected int npcType;
        /// <summary>
        /// Static, so all instances share it: each constructor adds one, each endExceptionState
        /// subtracts one, and phase3Invoker sets it back to zero.
        /// </summary>
        protected static int npcCount;
        protected Transform shieldEffect;
        protected float localShieldCD;
        /// <summary>
        /// Works as a countdown in seconds, not a seed. It starts at 0, so the first wander frame
        /// rolls a new offset at once.
        /// </summary>
        protected float chaseRandSeed;
        /// <summary>
        /// Kept between frames, so wander frames reuse the last offset until chaseRandSeed runs
        /// out.
        /// </summary>
        protected Vector3 moveOffset;
        /// <summary>
        /// Seconds left in a camera pull-back; while it is positive, movement aims at assistTarget.
        /// </summary>
        protected float assist;
        protected Vector3 assistTarget;
        protected int reclaimChainsTimes;
        protected float springDuration;
        protected float reclaimChainsRadius;
        protected float reclaimChainsSpeed;
        /// <summary>
        /// Cooldown for the instance's own switch from state 1 to state 2; the counter below counts
        /// it down.
        /// </summary>
        protected float normalTransToUseAbilityStateCooldown;
        protected float normalTransToUseAbilityStateCooldownCounter;
        protected bool groupSkillEnabled;
        /// <summary>
        /// Cooldown for this instance's right to start the group skill; unity_CDCounter counts it
        /// down.
        /// </summary>
        protected float unity_CDCooldown;
        protected float unity_CDCounter;
        protected float skillSpringDuration;
        /// <summary>
        /// Static group skill timing shared by every instance. groupSkillCountdown must drop below
        /// zero before any instance can start the skill again.
        /// </summary>
        protected static float groupSkillInterval;
        protected static float groupSkillCountdown;
        /// <summary>
        /// Static seconds until the next group unit fires and the number of units left; both are
        /// set when the group skill starts.
        /// </summary>
        protected static float reclaimChainsCallback;
        protected static int reclaimChainsCallbackUnit;
        /// <summary>
        /// 1 when the instance started its own skill, 2 when the group pushed it into phase 3.
        /// phase3Chaser acts on 1 and 3.
        /// </summary>
        protected int skillMode;
        /// <summary>
        /// One pair of rain effects shared by all instances, created on first use and destroyed by
        /// clearAllotAnimation.
        /// </summary>
        protected static GameObject reclaimRain;
        protected static GameObject reclaimGroundRain;
        protected float allotCooldown;
        protected float allotTime;
        /// <summary>
        /// Cooldown between allotSound calls; reclaimChainsCooldownCounter counts it down in state
        /// 1.
        /// </summary>
        protected float reclaimChainsCooldown;
        protected float reclaimChainsCooldownCounter;

        public NPC_380(GameObject target, int rank, int tid, bool is_default, int randseed, List<int> props_config, List<int> order_config, List<int> deco_config, List<int> controller_params, List<int> shield_params, bool controlled, bool dummy, int uid)
        {
            // The level id chooses hit points, minOnHitTheta, springDuration and
            // skillSpringDuration; the controller chance chooses the other tuning values.
            int levelId = MonoBasicLevel.levelManager.getLevelId();
            this.npcType = 0x30000300;
            base.maxSpeed = 60;
            base._hp = NPC_380_Data.reclaimChainsTimes(levelId);
            base.baseAtk = 100;
            base.validRadius = 70f;
            base.triggerRadius = 80f;
            base.attackRadius = 120f;
            base.attackInterval = 1f;
            base.baseHp = 866f;
            base.minOnHitTheta = NPC_380_Data.cooldownTime(levelId);
            this.initFromTargetObject(target, 0x30000300, rank, tid, randseed, props_config, order_config, deco_config, controller_params, shield_params, controlled, dummy, uid);
            // The chance comes from props_config after base initialisation and picks the
            // per-controller values for the rest of the fields.
            int chance = getControllerChance(props_config);
            reclaimChainsTimes = NPC_380_Data.reclaimChainsMth(chance);
            springDuration = NPC_380_Data.reclaimChainsCooldown(levelId);
            reclaimChainsRadius = 50f;
            reclaimChainsSpeed = 200f;
            normalTransToUseAbilityStateCooldown = NPC_380_Data.reclaimChainsRadius(chance);
            groupSkillEnabled = NPC_380_Data.validParam(chance);
            unity_CDCooldown = NPC_380_Data.immunoCooldown(chance);
            skillSpringDuration = NPC_380_Data.reclaimChainsMinDist(levelId);
            groupSkillInterval = NPC_380_Data.reclaimChainsCooldown();
            allotCooldown = NPC_380_Data.reclaimChainsTimesRate(chance);
            allotTime = 15f;
            reclaimChainsCooldown = NPC_380_Data.reclaimChainsCallback(chance);
            // Unique NPCs replace both spring durations with values of their own.
            if (isUnique())
            {
                springDuration = actualStateCooldownOverride;
                skillSpringDuration = UniqueNPCData.getAITime(uniqueId);
            }
            // Entries act as per-state durations: index 0 is the 0.67 s born countdown and index
            // 2, replaced by 2 seconds, is the length of state 2.
            deadAnimations = new float[6] { 0.67f, 0, 0, 3.4f, 3.4f, 3.4f };
            deadAnimations[2] = valid_param7;
            // Has to follow the cooldown assignments, because setDefaultState seeds its counters
            // from normalTransToUseAbilityStateCooldown, unity_CDCooldown and
            // reclaimChainsCooldown; called earlier, it would read zeros.
            setDefaultState(is_default);
            bornAnimationState = "BaseLayer.NPC_380Born";
            runAnimationState = "BaseLayer.NPC_380Run";
            skillAnimationState = "BaseLayer.NPC_380Skill";
            deathAnimation1State = "BaseLayer.NPC_380Die_1";
            deathAnimation2State = "BaseLayer.NPC_380Die_2";
            deathAnimation3State = "BaseLayer.NPC_380Die_3";

            // Creates a one-shot chain sound for this instance and keeps it in audioObjects.
            AudioSource audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().setupPrefab("Audio/Sound/NPCEffect/Chain")) as GameObject).GetComponent<AudioSource>();
            audioSource.loop = false;
            audioObjects.Add(audioSource);
            npcCount++;
        }

        /// <summary>
        /// Seconds between group skill units, used both as the first delay and as the gap between
        /// picks.
        /// </summary>
        protected static float viewDistOffset = 2.5f;
        /// <summary>
        /// Number of units in a group skill; while reclaimChainsCallbackUnit still equals this,
        /// instances are pushed into phase 3.
        /// </summary>
        protected static int skillUnit = 3;

        protected override void setDefaultState(bool is_default)
        {
            shield = 0;
            shieldThresh = 0;
            shield_vel = 0;
            shieldEnraged = false;
            // A random start between zero and half the cooldown keeps NPCs spawned together from
            // switching at once; a cooldown of 10 gives a first switch 0 to 5 seconds after spawn.
            normalTransToUseAbilityStateCooldownCounter = UnityEngine.Random.Range(0f, normalTransToUseAbilityStateCooldown / 2f);
            // The group trigger and allotSound cooldowns start full, so neither can fire right
            // after a reset.
            unity_CDCounter = this.unity_CDCooldown;
            reclaimChainsCooldownCounter = this.reclaimChainsCooldown;
            v_recoil = 0;
            h_recoil = 0;
            shieldObject.GetComponent<MonoNPC380Script>().InitState(this);
            // A non-default spawn starts in state 0 with the 0.67 s born countdown; a default one
            // goes straight to normal in both the field and the animator.
            if (!is_default)
            {
                state = 0;
                stateCountdown = deadAnimations[0];
                changeAnimationState();
                changeState(STATE_NORMAL, false);
            }
            else
            {
                _animationController.SetInteger("State", STATE_NORMAL);
                state = STATE_NORMAL;
            }
            // Random 0 to 5 s delay before CheckFunc's periodic odx.kji(2) call.
            localShieldCD = UnityEngine.Random.value * 5f;
            // Built once per instance and reused on later resets; the parent and its three
            // children are all set to render queue 3100.
            if (shieldEffect == null)
            {
                shieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().setupPrefab("Effect/PureParticle/H2O")) as GameObject).transform;
                shieldEffect.renderer.materials[0].renderQueue = 3100;
                shieldEffect.Find("H2O1").renderer.materials[0].renderQueue = 3100;
                shieldEffect.Find("H2O2").renderer.materials[0].renderQueue = 3100;
                shieldEffect.Find("H2O3").renderer.materials[0].renderQueue = 3100;
            }
            // Stays stopped and paused until CheckFunc sees the skill clip.
            ShurikenParticleManager.stop(shieldEffect);
            ShurikenParticleManager.pause(shieldEffect);
        }

        protected override void CheckFunc()
        {
            if (isNotActive() || isDying())
                return;

            // Reset each frame so only the run branch can change animator speed.
            _animationController.speed = 1f;

            AnimatorStateInfo state = _animationController.GetCurrentAnimatorStateInfo(0);
            if (state.nameHash == Animator.StringToHash(bornAnimationState))
            {
            }
            else if (state.nameHash == Animator.StringToHash(runAnimationState))
            {
                // In states 2 and 3 the "State" parameter is left alone so the skill transition is
                // not overwritten.
                if (base.state != 2 && base.state != 3)
                {
                    // Plays the run clip at triggerRadius over validRadius, 80/70 ≈ 1.143, or
                    // about 0.879 for unique NPCs after the 0.7692308 factor.
                    _animationController.speed = base.triggerRadius / base.validRadius * ((isUnique() == false) ? 1 : 0.7692308f);
                    _animationController.SetInteger("State", 1);
                }

                ShurikenParticleManager.stop(shieldEffect);
            }
            else if (state.nameHash == Animator.StringToHash(deathAnimation1State)
                || state.nameHash == Animator.StringToHash(deathAnimation2State)
                || state.nameHash == Animator.StringToHash(deathAnimation3State))
            {
                _animationController.speed = 1;
                _animationController.SetInteger("State", -1);
                ShurikenParticleManager.stop(shieldEffect);
            }
            else if (state.nameHash == Animator.StringToHash(skillAnimationState))
            {
                _animationController.speed = 1;
                // Outside state 3 the parameter returns to 1, so the animator leaves the skill
                // clip when it ends.
                if (base.state != 3)
                {
                    _animationController.SetInteger("State", 1);
                }
                ShurikenParticleManager.play(shieldEffect);
            }

            // The effect follows the NPC each frame, one unit back on z.
            shieldEffect.position = npc.position + new Vector3(0, 0, -1);

            // Hit flags and the periodic call run only outside state 3; in state 3 a live NPC
            // calls odx.kji(4) every frame instead.
            if (base.state != 3)
            {
                if (isHitSuccess)
                {
                    if (onHitRetreat)
                    {
                        _animationController.SetBool("OnHitRetreat", true);
                    }
                    else
                    {
                        _animationController.SetBool("OnHit", true);
                    }

                    odx.kji(3);
                }
                else
                {
                    _animationController.SetBool("OnHit", false);
                    _animationController.SetBool("OnHitRetreat", false);
                }

                if (localShieldCD >= 0)
                {
                    localShieldCD -= Time.deltaTime;
                }
                // Once the countdown goes negative it is rolled again between 0 and 5 seconds, so
                // odx.kji(2) fires at random intervals.
                if (localShieldCD < 0)
                {
                    localShieldCD = UnityEngine.Random.value * 5f;
                    odx.kji(2);
                }
            }
            else if (!isDeadState())
            {
                odx.kji(4);
            }
        }

        protected override void UpdateMinion()
        {
            switch (base.state)
            {
                case 0:
                    {
                        // Moves to state 1 only in the field; the animator was already set during
                        // setDefaultState.
                        this.stateCountdown -= Time.deltaTime;
                        if (this.stateCountdown <= 0)
                        {
                            base.state = 1;
                        }
                    }
                    break;
                case 1:
                    {
                        // Both counters tick every frame in state 1, even while movement is
                        // blocked or taunted.
                        normalTransToUseAbilityStateCooldownCounter -= Time.deltaTime;
                        unity_CDCounter -= Time.deltaTime;
                        updateBase();
                        UpdateMovement_Phase1();
                        if (!isMoveBlocked())
                        {
                            if (!isTauntingState())
                            {
                                // The group skill has priority over the instance's own skill. It
                                // needs the flag, this instance's cooldown and the shared
                                // countdown all expired. The first instance to get here resets the
                                // shared countdown, which blocks the others, and arms 3 units
                                // spaced 2.5 s apart for phase3InvokerUpdate.
                                if (groupSkillEnabled && unity_CDCounter < 0 && groupSkillCountdown < 0)
                                {
                                    normalTransToUseAbilityStateCooldownCounter = this.normalTransToUseAbilityStateCooldown;
                                    unity_CDCounter = this.unity_CDCooldown;
                                    groupSkillCountdown = groupSkillInterval;
                                    reclaimChainsCallback = viewDistOffset;
                                    reclaimChainsCallbackUnit = skillUnit;
                                }
                                else if (normalTransToUseAbilityStateCooldownCounter < 0)
                                {
                                    state = 2;
                                    stateCountdown = deadAnimations[2];
                                    _animationController.SetInteger("State", 2);
                                    skillMode = 1;
                                    normalTransToUseAbilityStateCooldownCounter = this.normalTransToUseAbilityStateCooldown;
                                }
                            }
                        }

                        // reclaimChainsBorn only creates the rain effects the first time; after
                        // that it only moves them along x.
                        if (npcCount > 0)
                        {
                            if (NPC_380_Data.reclaimChainsDuration(getControllerChance(null)))
                            {
                                reclaimChainsBorn();
                            }
                        }

                        // When the chance check fails the counter stays at or below zero, so the
                        // check runs again next frame until it passes.
                        reclaimChainsCooldownCounter -= Time.deltaTime;
                        if (!isMoveBlocked())
                        {
                            if (!isTauntingState() && reclaimChainsCooldownCounter <= 0)
                            {
                                if (NPC_380_Data.reclaimChainsDuration(getControllerChance(null)))
                                {
                                    allotSound();
                                    reclaimChainsCooldownCounter = this.reclaimChainsCooldown;
                                }
                            }
                        }
                    }
                    break;
                case 2:
                    {
                        // TryToClone runs every frame of state 2; when the countdown ends, a
                        // living NPC goes back to state 1.
                        TryToClone();
                        stateCountdown -= Time.deltaTime;
                        if (stateCountdown < 0)
                        {
                            if (!IsDead())
                            {
                                state = 1;
                            }
                        }
                    }
                    break;
                case 3:
                    {
                        UpdateClone();
                        stateCountdown -= Time.deltaTime;
                        // The state 3 blink starts once less than 0.72 seconds are left. The
                        // flashing check keeps it from restarting every frame.
                        if (stateCountdown <= 0.72f)
                        {
                            if (!dieFadeOut.IsFlashing())
                            {
                                dieFadeOut.StartFlash(6);
                            }
                        }
                    }
                    break;
                default:
                    // Any state other than 0 to 3 is an error.
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        protected void UpdateMovement_Phase1()
        {
            if (isFreezing() || !isActive())
                return;

            // Both branches below replace this default target.
            Vector3 target = npc.position;

            // In phase 3 the NPC chases the player's position directly.
            if (isPhase3())
            {
                target = MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation();
            }
            else
            {
                // Inside 300 each axis gets a random 0 to 200 step away from the player; a player
                // at greater x gives sign +1, so the x offset falls in (-200, 0].
                if (Vector3.Distance(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation(), npc.position) < MIN_POSITION_INTERVAL)
                {
                    moveOffset = new Vector3(
                        -UnityEngine.Random.value * MAX_VALID_POSITION_RADIUS * Mathf.Sign(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().x - npc.position.x),
                        -UnityEngine.Random.value * MAX_VALID_POSITION_RADIUS * Mathf.Sign(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().y - npc.position.y),
                        -UnityEngine.Random.value * MAX_VALID_POSITION_RADIUS * Mathf.Sign(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - npc.position.z)
                    );
                }
                else if (Vector3.Distance(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation(), npc.position) > MAX_POSITION_INTERVAL)
                {
                    // Beyond 600 the offset is the whole vector to the player, so the target is
                    // the player's position.
                    moveOffset = MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation() - npc.position;
                }
                else
                {
                    chaseRandSeed -= Time.deltaTime;

                    // In the band a new offset with each axis in [-100, 100) is drawn every 2 to 4
                    // seconds.
                    if (chaseRandSeed < 0)
                    {
                        chaseRandSeed = UnityEngine.Random.value * 2 + 2;
                        moveOffset = new Vector3(UnityEngine.Random.value * 200 - 100, UnityEngine.Random.value * 200 - 100, UnityEngine.Random.value * 200 - 100);
                    }
                }

                // 试图往对方yz平面 但是保证不出界
                if (Mathf.Abs(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - npc.position.z) < MAX_VALID_POSITION_RADIUS)
                {
                    if (MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z < npc.position.z)
                    {
                        if (MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z + MAX_VALID_POSITION_RADIUS < MonoBasicLevel.levelManager.getMapUpper())
                        {
                            moveOffset.z = (UnityEngine.Random.value * 100);
                        }
                        else
                        {
                            moveOffset.z = (UnityEngine.Random.value * -100);
                        }
                    }
                    else
                    {
                        if (MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - MAX_VALID_POSITION_RADIUS > MonoBasicLevel.levelManager.getMapBottom())
                        {
                            moveOffset.z = (UnityEngine.Random.value * -100);
                        }
                        else
                        {
                            moveOffset.z = (UnityEngine.Random.value * 100);
                        }
                    }
                }
                else if (Mathf.Abs(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - npc.position.z) > ANTI_INTERSECTION_RADIUS)
                {
                    moveOffset.z = Mathf.Sign(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - npc.position.z) * UnityEngine.Random.value * 100;
                }

                target = npc.position + moveOffset;
            }

            // An active pull-back beats taunt and blocked directions; assist counts down only on
            // this path.
            if (assist > 0)
            {
                assist -= Time.deltaTime;
                target = assistTarget;
            }
            else if (isTauntingState())
            {
                target = npc.position + tauntBlockedDir;
            }
            else if (isMoveBlocked())
            {
                target = npc.position + moveBlockedDir;
            }

            //移出摄像机视野外的话把他拉回来
            Vector2 camera_border = MonoBasicLevel.levelManager.getCameraHorizontalArea(GetCurrentLocation());
            // When the NPC leaves the camera's horizontal range and no pull-back is running, the
            // target becomes the map's x centre at the z edge farther from the player, with y
            // derived from z. It stays fixed for 2 seconds, so a player near the bottom sends the
            // NPC toward the upper edge.
            if (npc.position.x > camera_border.y || npc.position.x < camera_border.x)
            {
                if (assist <= 0)
                {
                    target.x = (MonoBasicLevel.levelManager.getMapLeft() + MonoBasicLevel.levelManager.getMapRight()) / 2;
                    target.z = Mathf.Abs(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - MonoBasicLevel.levelManager.getMapUpper()) > Mathf.Abs(MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation().z - MonoBasicLevel.levelManager.getMapBottom()) ? MonoBasicLevel.levelManager.getMapUpper() : MonoBasicLevel.levelManager.getMapBottom();
                    target.y = target.z * LevelConstants.PERSPECTIVE_COEFFICIENT;
                    assistTarget = target;
                    assist = 2f;
                }
            }

            CollisionManager.kjs(this, target);
        }

        protected override void UpdateEnemyTarget()
        {
            // Only the target is set here; a dead NPC keeps its last one.
            if (IsDead())
            {
                return;
            }
            enemy = MonoBasicLevel.levelManager.getLocalPlayer();
        }

        public override void takeDamage(int damage, float theta)
        {
            if (IsDead())
            {
                return;
            }

            // Damage is multiplied by the critical, enrage and soul-ring coefficients and
            // truncated to an int, so 10 × 1.25 gives 12.
            damage = (int)(damage * (criticalCoefficient * enrageCoefficient * NPCData.getSoulRingLvCoeff(MonoBasicLevel.levelManager.getLevelId(), getControllerChance(null))));
            // In states 2 and 3 a hit causes no state change or recoil. Otherwise it forces state
            // 1, restores the shield effect if enraged, and splits recoil by theta: theta 0 puts
            // it all on v_recoil.
            if (base.state != 3 && base.state != 2)
            {
                state = 1;
                if (shieldEnraged)
                {
                    shieldEnraged = false;
                    enableShieldEffect();
                }
                v_recoil += damage * Mathf.Cos(theta);
                h_recoil += damage * Mathf.Sin(theta);
                onHitRetreat = true;
            }
        }

        protected override void RegisterCollision()
        {
            // Registers this NPC with its current enemy for the listed interaction ids; enemy is
            // the local player while alive.
            InteractiveManager.registerInteractive(this, enemy as ICollision, new int[] { 1, 12, 29, 30, 31, 33, 41 });
        }

        protected override bool updateStateActually()
        {
            var var_ret = base.updateStateActually();
            return var_ret;
        }

        public override void enableShieldEffect()
        {
            base.enableShieldEffect();
        }

        public override void endExceptionState(bool killed, bool instantKill)
        {
            base.endExceptionState(killed, instantKill);
            // Picks a post-exception animator state: below 0.35 gives 5, below 0.7 gives 4,
            // otherwise 3, so about 35/35/30 percent; unique monsters always get 5.
            if (!isDeadState())
            {
                int num;
                float num2 = UnityEngine.Random.value;
                if (num2 < 0.35)
                {
                    num = 5;
                }
                else if (num2 < 0.7)
                {
                    num = 4;
                }
                else
                {
                    num = 3;
                }
                if (this.isUniqueMonster)
                {
                    num = 5;
                }
                _animationController.SetInteger("State", num);
            }
            // Runs whether or not the NPC is dead.
            npcCount--;
        }

        public override void cleanup()
        {
            // The per-instance effect is destroyed here; the shared rain effects are not.
            if (shieldEffect)
            {
                UnityEngine.Object.Destroy(shieldEffect.gameObject);
            }
            base.cleanup();
        }

        public void phase3Chaser()
        {
            // The map bounds are ints, so Random.Range below returns whole coordinates with the
            // right and upper bounds excluded.
            int lower = MonoBasicLevel.levelManager.getMapBottom();
            int upper = MonoBasicLevel.levelManager.getMapUpper();
            int left = MonoBasicLevel.levelManager.getMapLeft();
            int right = MonoBasicLevel.levelManager.getMapRight();
            if (skillMode == 1)
            {
                Vector3 player_pos = MonoBasicLevel.levelManager.getLocalPlayer().GetCurrentLocation();
                bool valid = false;

                // In phase 3, or when an object of the listed id is within reclaimChainsRadius of
                // the player, springs must not appear within that radius of the player.
                if (isPhase3())
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                    List<BaseDynamicObject> npc_list = MonoBasicLevel.levelManager.getDynamicObjectManager().GetDynamicObjects(new int[] { 0x20002E00 }, -1);
                    foreach (BaseDynamicObject creature in npc_list)
                    {
                        if (creature != null && Vector3.Distance(player_pos, creature.GetCurrentLocation()) < reclaimChainsRadius)
                        {
                            valid = true;
                            break;
                        }
                    }
                }

                // Spawns reclaimChainsTimes springs at random ground positions (y 0); when valid
                // is true, any roll within the radius of the player is redrawn.
                for (int i = 0; i < reclaimChainsTimes; i++)
                {
                    Vector3 location = new Vector3(UnityEngine.Random.Range(left, right), 0, UnityEngine.Random.Range(lower, upper));
                    while (valid && Vector3.Distance(player_pos, location) < reclaimChainsRadius)
                    {
                        location = new Vector3(UnityEngine.Random.Range(left, right), 0, UnityEngine.Random.Range(lower, upper));
                    }

                    NPCSpoutingSpring spring = MonoBasicLevel.levelManager.getDynamicObjectManager().spawnSpring(location, springDuration, reclaimChainsRadius, reclaimChainsSpeed, this, getModeId());
                }
            }
            else if (skillMode == 3)
            {
                // Uses the location of the first active, hiding BaseThrower among the listed ids,
                // or a random map position if there is none.
                List<BaseDynamicObject> npc_list = MonoBasicLevel.levelManager.getDynamicObjectManager().GetDynamicObjects(new int[] { 0x20100100, 0x20100300, 0x20100400, 0x20100500, 0x20100600 }, -1);
                Vector3 location = new Vector3(UnityEngine.Random.Range(left, right), 0, UnityEngine.Random.Range(lower, upper));
                for (int i = 0; i < npc_list.Count; i++)
                {
                    if (npc_list[i] != null && npc_list[i].isActive() && npc_list[i] is BaseThrower && (npc_list[i] as BaseThrower).isHiding())
                    {
                        location = npc_list[i].GetCurrentLocation();
                        break;
                    }
                }

                NPCSpoutingSpring spring = MonoBasicLevel.levelManager.getDynamicObjectManager().getCreatureAt(location, springDuration, reclaimChainsRadius, false, reclaimChainsSpeed, this, getModeId());
            }
        }

        public void phase3()
        {
            // Only an NPC in state 1 takes the group push; it spends deadAnimations[2] seconds in
            // state 2 with skillMode 2.
            if (state == 1)
            {
                state = 2;
                stateCountdown = deadAnimations[2];
                _animationController.SetInteger("State", 2);
                skillMode = 2;
            }
        }

        public void phase3End()
        {
            // SkillCount runs 1.2 seconds after this call, through the level manager.
            MonoBasicLevel.levelManager.setParameterUpdateCountdown(new Action(this.SkillCount), 1.2f);
        }

        public void allotSound()
        {
            // Registers interaction id 51 between this NPC and the local player.
            InteractiveManager.registerInteractive(this, MonoBasicLevel.levelManager.getLocalPlayer(), new int[] { 51 });
        }

        public static void phase3Invoker()
        {
            npcCount = 0;
            // The countdown starts at the full interval, so the group skill cannot fire right
            // after a reset.
            groupSkillCountdown = NPC_380_Data.reclaimChainsCooldown();
            reclaimChainsCallback = 0;
            reclaimChainsCallbackUnit = 0;
        }

        public static void phase3InvokerUpdate()
        {
            // Does nothing in arpg mode, not even the countdown tick.
            if (MonoBasicLevel.levelManager.arpg())
            {
                return;
            }
            if (npcCount <= 0)
            {
                clearAllotAnimation();
            }

            List<BaseNPC> ret_list = null;
            groupSkillCountdown -= Time.deltaTime;
            if (reclaimChainsCallbackUnit > 0)
            {
                // On every frame while the count still equals skillUnit, each NPC_380 not already
                // in phase 3 is asked to enter it; the first 2.5 s of a group skill repeat this.
                if (reclaimChainsCallbackUnit == skillUnit)
                {
                    ret_list = MonoBasicLevel.levelManager.monsterCreaturesManager().getAllMonsterCreatureList();

                    foreach (BaseNPC monster in ret_list)
                    {
                        if (monster is NPC_380 && !(monster as NPC_380).isPhase3())
                        {
                            (monster as NPC_380).phase3();
                        }
                    }
                }
                if (reclaimChainsCallback > 0)
                {
                    reclaimChainsCallback -= Time.deltaTime;
                    // When the 2.5 s timer runs out, one random active NPC_380 not in phase 3 runs
                    // phase3End, the timer restarts and one unit is used. With 3 units the picks
                    // come at about 2.5, 5 and 7.5 seconds.
                    if (reclaimChainsCallback <= 0)
                    {
                        if (ret_list == null)
                        {
                            ret_list = MonoBasicLevel.levelManager.monsterCreaturesManager().getAllMonsterCreatureList();
                        }

                        List<NPC_380> ret_npc_list = new List<NPC_380>();
                        foreach (BaseNPC monster in ret_list)
                        {
                            if (monster is NPC_380 && !(monster as NPC_380).isPhase3() && monster.isActive())
                            {
                                ret_npc_list.Add(monster as NPC_380);
                            }
                        }

                        if (ret_npc_list.Count > 0)
                        {
                            int random_unit = UnityEngine.Random.Range(0, ret_npc_list.Count);
                            ret_npc_list[random_unit].phase3End();
                        }

                        reclaimChainsCallback = viewDistOffset;
                        reclaimChainsCallbackUnit--;
                    }
                }
            }
        }

        public static void reclaimChainsBorn()
        {
            if (reclaimRain == null)
            {
                // Created once, then kept until clearAllotAnimation destroys it.
                reclaimRain = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().setupPrefab("Effect/PureParticle/NPC_380Rain")) as GameObject;
                reclaimRain.transform.aopq(1200);
                reclaimRain.transform.aops(10);
                reclaimRain.renderer.materials[0].renderQueue = 3100;
            }
            if (reclaimGroundRain == null)
            {
                reclaimGroundRain = UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().setupPrefab("Effect/PureParticle/NPC_380Rain_Ground")) as GameObject;
                reclaimGroundRain.transform.position = new Vector3(700, 185, 400);
                reclaimGroundRain.renderer.material.renderQueue = 3099;
            }
            // Both effects follow the map's scene x on each call: the rain 200 ahead and the
            // ground effect level with it.
            Vector3 global_pos = MonoBasicLevel.levelManager.getMap().GetScenePos().position;
            reclaimRain.transform.SetPosX(global_pos.x + 200);
            reclaimGroundRain.transform.SetPosX(global_pos.x);
        }

        public static void clearAllotAnimation()
        {
            if (reclaimRain != null)
            {
                UnityEngine.Object.Destroy(reclaimRain);
                // Fields are set to null after Destroy so the next reclaimChainsBorn builds new
                // effects.
                reclaimRain = null;
            }
            if (reclaimGroundRain != null)
            {
                UnityEngine.Object.Destroy(reclaimGroundRain);
                reclaimGroundRain = null;
            }
        }

        public float getblockMinXDist()
        {
            // Returned by GetWeaponWeakRatio.
            return allotCooldown;
        }

        public float getblockMinYDist()
        {
            // Returned by GetWeaponWeakDuration.
            return allotTime;
        }

        // The chance and duration above under the names IWeaponWeaker declares.
        public float GetWeaponWeakRatio() { return getblockMinXDist(); }
        public float GetWeaponWeakDuration() { return getblockMinYDist(); }

        private void SkillCount()
        {
            // Spawns at the player's position at the time it runs, after the 1.2 s delay, with
            // skillSpringDuration and the flag set to true, whereas phase3Chaser's mode 3 passes
            // false.
            BasicPlayer player = MonoBasicLevel.levelManager.getLocalPlayer();
            Vector3 pos = player.GetCurrentLocation();
            Vector3 location = pos;
            MonoBasicLevel.levelManager.getDynamicObjectManager().getCreatureAt(location, skillSpringDuration, reclaimChainsRadius, true, reclaimChainsSpeed, this, getModeId());
        }
    }
}
