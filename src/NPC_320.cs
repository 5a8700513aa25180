/*
 * Drives an NPC that, after a short born countdown, moves in ATTACK mode around the position
 * reported by getMsManager and alternates between a quiet phase and a "Call" phase. old_mode marks
 * the call phase. tempFireInterval counts down to each phase switch, while tempAttackWaveInterval
 * and SpeedScale set how often light arrow waves are registered during a call. updateAI runs
 * movement every working frame, and the walk process and touch check when not idle or on retreat.
 * Movement builds a relative target, lets retreat timers and idle, firing or retreat offsets
 * override it, and pulls the NPC back when it leaves the playfield x range. Incoming damage is
 * scaled and added to the retreat direction, and clearCallState or setStuck end the call effects.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan{
    public class NPC_320 : BaseNPCG
    {
        /// <summary>
        /// Distance to the player below this value makes the patrol offset point away from the
        /// player.
        /// </summary>
        protected const float CALL_LIFT_RANGE = 500f;
        /// <summary>
        /// Distance above this value makes the patrol offset the full vector toward the player;
        /// between the two ranges the NPC wanders randomly.
        /// </summary>
        protected const float CALL_RIGHT_RANGE = 600f;
        /// <summary>
        /// Used as the size of random patrol offsets on every axis and as the z gap that triggers
        /// vertical repositioning.
        /// </summary>
        protected const float CALL_ARROW_Y_RANGE = 200f;
        protected const float CALL_ARROW_X_RANGE = 400f;
        protected const float ATTACK_WAVE_INTERVAL = 2f;
        /// <summary>
        /// Upper bound, in seconds, of the random countdown between odx.kji(2) calls in
        /// updateCurrentAnimation.
        /// </summary>
        protected const float DETECT_WAIT_VALUE = 5f;
        protected const int ARROW_RINGS = 4;
        protected const int ARROW_SECTORS = 5;
        protected const int ARROW_IMAGES = 6;

        /// <summary>
        /// Also the entity type passed to InternalInitialize. Entries of this group are removed
        /// from candidate target lists.
        /// </summary>
        protected int attack_bullet_id;

        protected int old_rendermaterial_layer;
        /// <summary>
        /// Random countdown in [0, 5] seconds that is re-randomized whenever it drops below zero.
        /// </summary>
        protected float detect_wait_value;
        /// <summary>
        /// Time left before the mid-range wander picks a new random offset; it is reset to 2 to 4
        /// seconds.
        /// </summary>
        protected float move_duration;
        /// <summary>
        /// An offset added to role.position, not an absolute position.
        /// </summary>
        protected Vector3 patrol_move_target;
        /// <summary>
        /// While positive, movement is locked to crack_retreat_move_target; it is set to 2 seconds
        /// when the NPC strays outside the playfield x range.
        /// </summary>
        protected float retreat_duration;
        protected Vector3 crack_retreat_move_target;
        /// <summary>
        /// True during the call phase, when arrow waves fire and the NPC holds its position;
        /// mirrored into the animator bool "Call".
        /// </summary>
        protected bool old_mode;
        /// <summary>
        /// Countdown to the next switch between quiet and call phases.
        /// </summary>
        protected float tempFireInterval;
        protected Flasher highlightFlasher;
        /// <summary>
        /// The side captured when a call phase starts; it fixes the wave axis and direction for the
        /// whole phase.
        /// </summary>
        protected bool last_aim_pos_is_right;
        protected string ConjureOpen;
        protected string ConjureLoop;
        protected string ConjureClose;
        protected GameObject light_effect_game_object;
        protected BaseShurikenParticle shurikenParticle;

        /// <summary>
        /// Passed to the Flasher as its first, second and third timing arguments and its final
        /// timing argument, in that order.
        /// </summary>
        protected readonly static float[] highlightFlasherPara = new float[]{0.3f,0.1f,0.3f,0.1f};

        protected float HintAttackInterval;
        protected float AttackWaveInterval;
        protected float TouchAttackInterval;
        protected float YOffset;
        /// <summary>
        /// Cooldown before the next touch check; once it reaches zero a check runs every frame
        /// until something is touched.
        /// </summary>
        protected float tempTouchAttackInterval;
        /// <summary>
        /// Countdown to the next arrow wave inside a call phase.
        /// </summary>
        protected float tempAttackWaveInterval;
        /// <summary>
        /// Starts at 1, grows by SpeedIncrease at each call start and is capped at SpeedScaleLimit.
        /// In the shown code it is set to 1 only in the constructor, so it keeps its growth across
        /// call phases.
        /// </summary>
        protected float SpeedScale;
        protected float SpeedScaleLimit;
        protected float SpeedIncrease;

        //Realize abstract parent method.
        public NPC_320(
            GameObject prefab, int instanceID, int hp, bool isMonster, int weaponStarRank, List<int> attachedWeaponIDList, 
            List<int> buffIDList, List<int> equipmentIDList, List<int> equipmentTypeList, List<int> equipmentStarRankList, bool isStarter,
            bool isElite, int entityStaminaCompensation
        )
        {
            int levelID = MonoBasicLevel.levelManager.getCurrLevelID();

            attack_bullet_id = 805314304;
            atkRangeAheadPad = 60;

            raw_atk_value = NPC_320_Data.getNPC320Atk(levelID);
            walk_speed = 100;

            run_speed = 66f;
            attack_mode_start_delta = 50f;
            attack_mode_end_delta = 120f;
            mixingWeight_Walk = 1f;

            zConstraint_Lowerbound = 866f;

            raw_def_value = NPC_320_Data.getNPC320Health(levelID);
            Research_Atk_Ceil = NPC_320_Data.getNPC320AttackValueCeil(levelID);
            lod_distance_ratio = 0.8f;
            Research_Atk_Floor = NPC_320_Data.getNPC320AttackValueFloor(levelID);

            // InternalInitialize runs before _DeltaDelay and the interval fields are set, and
            // initializeEntitySwitch runs last. That order matters because it copies
            // AttackWaveInterval into tempFireInterval and reads _DeltaDelay[0] as the born
            // countdown.
            InternalInitialize(
                prefab, 805314304, instanceID, hp, weaponStarRank, 
                attachedWeaponIDList, buffIDList, equipmentIDList, equipmentTypeList, equipmentStarRankList,
                isStarter, isElite, entityStaminaCompensation
            );

            // Index 0, 0.833 seconds, is the born countdown used by SLEEP mode in updateAI.
            _DeltaDelay = new float[]{0.833f,0f,0f,3.4f};

            AttackWaveInterval = 2.5f;
            HintAttackInterval = 0.5f;
            TouchAttackInterval = 2f;
            YOffset = 130f;
            SpeedScale = 1f;
            SpeedScaleLimit = 6f;
            SpeedIncrease = 0.5f;

            BORN_TRANSITION = "BaseLayer.NPC_320Born";
            RUN_TRANSITION = "BaseLayer.NPC_320Run";
            DIE_TRANSITION_1 = "BaseLayer.NPC_320Die";
            ConjureOpen = "BaseLayer.NPC_320Conjure_1";
            ConjureLoop = "BaseLayer.NPC_320Conjure_Loop";
            ConjureClose = "BaseLayer.NPC_320Conjure_2";

            // Three non-looping sources are instantiated and appended to
            // transferred_audio_source_list in this order.
            AudioSource _319A_Effect_Source_0 = ((GameObject)Object.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/NPCEffect/BossGhost"))).GetComponent<AudioSource>();
            _319A_Effect_Source_0.loop = false;
            transferred_audio_source_list.Add(_319A_Effect_Source_0);
            AudioSource _319A_Effect_Source_1 = ((GameObject)Object.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/Player/Weapons/WingmanFire"))).GetComponent<AudioSource>();
            _319A_Effect_Source_1.loop = false;
            transferred_audio_source_list.Add(_319A_Effect_Source_1);
            AudioSource _319A_Effect_Source_2 = ((GameObject)Object.Instantiate(AssetBundleManager.getInstance().loadResoure("Audio/Sound/Player/Characters/UntouchEffect"))).GetComponent<AudioSource>();
            _319A_Effect_Source_2.loop = false;
            transferred_audio_source_list.Add(_319A_Effect_Source_2);

            // isMonster is passed as the flag: true starts directly in ATTACK, false goes through
            // the SLEEP born countdown.
            initializeEntitySwitch(isMonster);

            // Cleared so the first updateFindAttackTarget search starts from no target.
            attack_target = null;
        }

        //For instantiated, types of sub NPC_320
        protected NPC_320(){
        }
        /// <summary>
        /// Lets subclasses that use the parameterless constructor run the base initialization with
        /// their own entityType.
        /// </summary>
        protected void InternalInitialize_320(
            GameObject prefab, int entityType, int instanceID, int entityHp, int weaponStarRank, List<int> attachedWeaponIDList, 
            List<int> buffIDList, List<int> equipmentIDList, List<int> equipmentTypeList, List<int> equipmentStarRankList, bool isStarter,
            bool isElite, int entityStaminaCompensation
        )
        {
            InternalInitialize(
                prefab, entityType, instanceID, entityHp, weaponStarRank, attachedWeaponIDList, 
                buffIDList, equipmentIDList, equipmentTypeList, equipmentStarRankList, isStarter,
                isElite, entityStaminaCompensation);
        }

        protected override void initializeEntitySwitch(bool isStarter)
        {
            // Each entity gets a different first delay so the odx.kji(2) calls of several NPCs are
            // not in step.
            detect_wait_value = Random.value * DETECT_WAIT_VALUE;
            old_mode = false;
            // The first call phase begins after one full AttackWaveInterval, 2.5 seconds with the
            // constructor's value.
            tempFireInterval = AttackWaveInterval;
            tempAttackWaveInterval = 0f;
            tempTouchAttackInterval = 0f;

            item_uv_value = 0f;
            ticket_uv_value = 0f;
            item_param_value = 0f;
            item_param_toggle = false;

            // Records the render queue of the first material on the mesh renderer.
            old_rendermaterial_layer = ((Renderer)getMeshRenderer()).materials[0].renderQueue;
            retreat_move_dir_x = 0f;
            retreat_move_dir_y = 0f;

            // A non-starter sleeps for _DeltaDelay[0] while the born animation plays. A starter
            // skips this and sets animator State 1 at once.
            if(!isStarter)
            {
                current_behavior_mode = AIMode.SLEEP;
                _AnimationCommandLeftDuration = _DeltaDelay[0];
                playBornAnimation();
            }else{
                current_behavior_mode = AIMode.ATTACK;
                instanceAnimator.SetInteger("State", 1);
            }
        }


        public override void setDieState()
        {
            if(light_effect_game_object!=null) Object.Destroy(light_effect_game_object);
            base.setDieState();
        }

        protected override void updateAI()
        {
            switch(current_behavior_mode)
            {
                case AIMode.SLEEP:
                    // The countdown equals _DeltaDelay[0] only before its first decrement, so the
                    // dust cloud hint is shown once, on the first SLEEP frame.
                    if(_AnimationCommandLeftDuration == _DeltaDelay[0])
                    {
                        showHintDieDustCloud(1, false);
                    }
                    _AnimationCommandLeftDuration -= Time.deltaTime;
                    if(_AnimationCommandLeftDuration <= 0)
                    {
                        current_behavior_mode = AIMode.ATTACK;
                        instanceAnimator.SetInteger("State", 1);
                    }
                    break;
                case AIMode.ATTACK:
                    // Movement is computed whenever working, but the walk process and touch attack
                    // are skipped while idle or on retreat.
                    if(is_working)
                    {
                        turnNPCOrYawByItemMovement();
                        calcItemMovePosition();
                        if(!isIdle() && !isOnRetreat())
                        {
                            updateWalkProcess();
                            updateTouchAttack();
                        }
                    }
                break;
                case AIMode.DIE:
                    updateDie();
                    _AnimationCommandLeftDuration -= Time.deltaTime;
                    // Once 0.72 seconds or less of the die countdown remain, the fade flash is
                    // started with 6 once and not restarted while it runs.
                    if(_AnimationCommandLeftDuration <= 0.72f)
                    {
                        if(!dieFadeOut.IsFlashing())
                            dieFadeOut.StartFlash(6);
                    }
                    break;
                default:
                // Any mode other than SLEEP, ATTACK or DIE throws.
                throw new MoleExceptions.InvalidStateException();
            }
        }

        protected void calcItemMovePosition()
        {
            // Returns without updating the target, so nothing is passed to CollisionManager.kjs
            // this frame.
            if(isImmobilized() || !isWorking())
                return;

            Vector3 target_pos = role.position;

            // On retreat the target is the player position itself. In a call phase the NPC holds
            // where it is.
            if(isOnRetreat())
            {
                target_pos = MonoBasicLevel.levelManager.getMsManager().getPosition();
            }else if(old_mode){
                target_pos = role.position;
            }else{
                
                // Close to the player, each axis of the offset is up to 200 in the direction away
                // from the player. For example, a player at larger x gives sign_x = 1 and an x
                // offset between -200 and 0.
                if(Vector3.Distance(MonoBasicLevel.levelManager.getMsManager().getPosition(), role.position) < CALL_LIFT_RANGE){
                    float sign_x = Mathf.Sign(MonoBasicLevel.levelManager.getMsManager().getPosition().x - role.position.x);
                    float sign_y = Mathf.Sign(MonoBasicLevel.levelManager.getMsManager().getPosition().y - role.position.y);
                    float sign_z = Mathf.Sign(MonoBasicLevel.levelManager.getMsManager().getPosition().z - role.position.z);
                    patrol_move_target = new Vector3(
                        -Random.value * CALL_ARROW_Y_RANGE * sign_x, 
                        -Random.value * CALL_ARROW_Y_RANGE * sign_y, 
                        -Random.value * CALL_ARROW_Y_RANGE * sign_z
                    );
                }else if(Vector3.Distance(MonoBasicLevel.levelManager.getMsManager().getPosition(), role.position)  > CALL_RIGHT_RANGE){
                    patrol_move_target = MonoBasicLevel.levelManager.getMsManager().getPosition() - role.position;
                }else {
                    // Between 500 and 600 from the player, a new offset in [-100, 100] per axis is
                    // picked every 2 to 4 seconds; otherwise the last offset is kept.
                    move_duration -= Time.deltaTime;
                    if(move_duration < 0)
                    {
                        move_duration = Random.value * 2f + 2f;
                        patrol_move_target = new Vector3(
                            Random.value * CALL_ARROW_Y_RANGE - CALL_ARROW_Y_RANGE / 2,
                            Random.value * CALL_ARROW_Y_RANGE - CALL_ARROW_Y_RANGE / 2,
                            Random.value * CALL_ARROW_Y_RANGE - CALL_ARROW_Y_RANGE / 2
                        );
                    }
                }

                // When the z gap to the player is under 200, the z offset is replaced by up to 100
                // up or down. The direction depends on which side the player is on and whether the
                // player's z plus or minus 200 passes aroh() or arof().
                if(Mathf.Abs(MonoBasicLevel.levelManager.getMsManager().getPosition().z - role.position.z) < CALL_ARROW_Y_RANGE)
                {
                    if(MonoBasicLevel.levelManager.getMsManager().getPosition().z < role.position.z)
                    {
                        if(MonoBasicLevel.levelManager.getMsManager().getPosition().z + CALL_ARROW_Y_RANGE < MonoBasicLevel.levelManager.aroh())
                        {
                            patrol_move_target.z = Random.value * CALL_ARROW_Y_RANGE / 2;
                        }else{
                            patrol_move_target.z = Random.value * -CALL_ARROW_Y_RANGE / 2;
                        }
                    }else{
                        if(MonoBasicLevel.levelManager.getMsManager().getPosition().z - CALL_ARROW_Y_RANGE > MonoBasicLevel.levelManager.arof())
                        {
                            patrol_move_target.z = Random.value * - CALL_ARROW_Y_RANGE / 2;
                        }else{
                            patrol_move_target.z = Random.value * CALL_ARROW_Y_RANGE / 2;
                        }
                    }
                }else if(Mathf.Abs(MonoBasicLevel.levelManager.getMsManager().getPosition().z - role.position.z) > CALL_ARROW_X_RANGE){
                    patrol_move_target.z = Mathf.Sign(MonoBasicLevel.levelManager.getMsManager().getPosition().z - role.position.z) * Random.value * CALL_ARROW_Y_RANGE / 2;
                }

                target_pos = role.position + patrol_move_target;
            }

            // Later checks override the patrol target in this order: an active retreat timer wins,
            // then the idle, firing and retreat player offsets.
            if(retreat_duration > 0)
            {
                retreat_duration -= Time.deltaTime;
                target_pos = crack_retreat_move_target;
            }else if(isIdle())
            {
                target_pos = role.position + npc_to_player_offset;
            }else if(isFiring())
            {
                target_pos = role.position + npc_to_player_offset_firing;
            }else if(isRetreat())
            {
                target_pos = role.position + npc_to_player_offset_retreat;
            }

            // Outside the playfield x range, with no retreat timer running, a fixed return target
            // is built and held for 2 seconds. For example, with player z 100, aroh 300 and arof
            // -200, the gaps are 200 and 300, so z becomes arof, -200.
            Vector2 playerfield_xrange = MonoBasicLevel.levelManager.getPlayerfieldXRange(getPosition());
            if(role.position.x > playerfield_xrange.y || role.position.x < playerfield_xrange.x)
            {
                if(retreat_duration <= 0)
                {
                    target_pos.x = (MonoBasicLevel.levelManager.getYOfBottomRoad() + MonoBasicLevel.levelManager.getYOfTopRoad()) / 2;
                    target_pos.z = Mathf.Abs(MonoBasicLevel.levelManager.getMsManager().getPosition().z - MonoBasicLevel.levelManager.aroh()) > Mathf.Abs(MonoBasicLevel.levelManager.getMsManager().getPosition().z - MonoBasicLevel.levelManager.arof()) ? MonoBasicLevel.levelManager.aroh() : MonoBasicLevel.levelManager.arof();
                    // y is derived from the chosen z with the level's Z_TO_Y factor, keeping the
                    // return target consistent with that mapping.
                    target_pos.y = target_pos.z * LevelConstants.Z_TO_Y;
                    crack_retreat_move_target = target_pos;
                    retreat_duration = 2.0f;
                }
            }

            CollisionManager.kjs(this, target_pos);
        }

        protected override void updateFindAttackTarget()
        {
            // While the player is dead the previous target is kept unchanged.
            if(player_instance.IsDead())
                return;

            // Player group entities are targeted normally, NPC group entities while on retreat.
            int[] attack_entity_type = EntityData.PLAYER_GROUP_TYPES;
            if(isOnRetreat())
            {
                attack_entity_type = EntityData.NPC_GROUP_TYPES;
            }

            ICollision current_target = attack_target as ICollision;
            // The kept target is dropped if it stopped working, left the targeted group, is not an
            // IProtectingee, or is protected.
            if(current_target != null && (!current_target.isWorking() || !EntityClassifier.inOwnTypeGroup(current_target.getEntityType(), attack_entity_type) || !(current_target is IProtectingee) || (current_target as IProtectingee).IsProtected()))
            {
                current_target = null;
            }

            if(current_target == null)
            {
                float min_attack_distance = 999999f;
                List<ICollision> collabo_player = CollisionManager.getOppositeCollisionList2(this, attack_entity_type, 6);
                for(int i = 0;i<collabo_player.Count;i++)
                {
                    // Entries of this NPC's own group are removed. Decrementing i after RemoveAt
                    // keeps the next entry from being skipped.
                    if(EntityClassifier.inOwnTypeGroup(collabo_player[i].getEntityType(), new int[]{attack_bullet_id}))
                    {
                        collabo_player.RemoveAt(i);
                        i--;
                    }
                }
                // Picks the nearest working, unprotected candidate; 999999 acts as the starting
                // minimum.
                foreach(ICollision ic in collabo_player)
                {
                    if(ic.isWorking())
                    {
                        if(!(ic as IProtectingee).IsProtected())
                        {
                            if(Vector3.Distance(ic.getPosition(), role.position) < min_attack_distance)
                            {
                                min_attack_distance = Vector3.Distance(ic.getPosition(), role.position);
                                current_target = ic;
                            } 
                        }
                    }
                }

                // If no candidate qualified and the list has at least two entries, the second one
                // is taken without the working or protection checks. With one or zero entries the
                // target stays null.
                if(current_target == null)
                {
                    if(collabo_player.Count > 1)
                        current_target = collabo_player[1];
                }
            }

            // A target that does not implement IAttackeeV2 ends up as null.
            attack_target = current_target as IAttackeeV2;
        }

        protected override void updateCurrentAnimation()
        {
            // Dummies and die-animation states are left to other code; animator speed is only
            // reset past this point.
            if(isDummy() || isDieAnimationState())
                return;

            instanceAnimator.speed = 1.0f;
            AnimatorStateInfo currentState = instanceAnimator.GetCurrentAnimatorStateInfo(0);
            //Born.
            if(currentState.nameHash == Animator.StringToHash(BORN_TRANSITION))
            {
            }else if(currentState.nameHash == Animator.StringToHash(RUN_TRANSITION))
            {
                // In the run state the animator State is pushed back to 1 unless walking or dying.
                if(current_behavior_mode != AIMode.WALK && current_behavior_mode != AIMode.DIE)
                {
                    instanceAnimator.SetInteger("State", 1);
                }

                if(current_behavior_mode != AIMode.DIE)
                {
                    // suffered_hurt selects OnHit or OnHitRetreat, using is_retreat_hurt, and
                    // calls odx.kji(3); otherwise both bools are cleared.
                    if(suffered_hurt)
                    {
                        if(is_retreat_hurt)
                        {
                            instanceAnimator.SetBool("OnHitRetreat",true);
                        }else{
                            instanceAnimator.SetBool("OnHit",true);
                        }
                        odx.kji(3);
                    }else{
                        instanceAnimator.SetBool("OnHit",false);
                        instanceAnimator.SetBool("OnHitRetreat",false);
                    }
                    #region AttackModule
                    if(detect_wait_value >= 0)
                    {
                        detect_wait_value -= Time.deltaTime;
                    }
                    // Fires odx.kji(2) at random intervals of up to 5 seconds and draws a new
                    // interval each time.
                    if(detect_wait_value < 0)
                    {
                        detect_wait_value = Random.value * DETECT_WAIT_VALUE;
                        odx.kji(2);
                    }
                    #endregion
                }
            }else if(currentState.nameHash == Animator.StringToHash(ConjureOpen)
                || currentState.nameHash == Animator.StringToHash(ConjureLoop)
                || currentState.nameHash == Animator.StringToHash(ConjureClose)){
            }else if(currentState.nameHash == Animator.StringToHash(DIE_TRANSITION_1) 
                || currentState.nameHash == Animator.StringToHash(DIE_TRANSITION_2)){
                    // In a die state the animator State is set to -1, and odx.kji(4) is called
                    // once no remaining animation time is left.
                    instanceAnimator.SetInteger("State", -1);
                    if(!isOnRemainAnimationTime())
                        odx.kji(4);
            }else if(currentState.nameHash == Animator.StringToHash(ATK_TRANSITION)){
                if(current_behavior_mode != AIMode.DIE)
                    instanceAnimator.SetInteger("State", 1);
            }
        }

        public override void doHurt(int hurt, float hit_radians)
        {
            if(player_instance.IsDead())
                return;

            // The scaled hurt is truncated to int. For example, 100 × 0.5 × 1 × 1 gives 50.
            hurt = (int)(hurt * (been_attacked_rate * current_hp_rate * NPCData.calcTnoSealAttackRate(MonoBasicLevel.levelManager.getCurrLevelID(), GetMonsterMain(null))));
            if(current_behavior_mode != AIMode.DIE)
            {
                current_behavior_mode = AIMode.ATTACK;
                // The scaled hurt pushes the retreat direction along the hit angle and
                // accumulates. For example, 50 at angle 0 adds 50 to x and 0 to y. In this
                // override the value only feeds the retreat direction.
                retreat_move_dir_x += hurt * Mathf.Cos(hit_radians);
                retreat_move_dir_y += hurt * Mathf.Sin(hit_radians);
                is_retreat_hurt = true;
            }
        }

        /// <summary>
        /// The base stuck handling runs first, then State 3 is set unless animation time remains,
        /// and a playing call particle is stopped.
        /// </summary>
        public override void setStuck(bool isStuck, bool area)
        {
            base.setStuck(isStuck, area);
            if(!isOnRemainAnimationTime())
            {
                instanceAnimator.SetInteger("State", 3);
            }

            if(shurikenParticle != null)
            {
                if(!shurikenParticle.getParticleObject().particleSystem.isStopped)
                {
                    shurikenParticle.getParticleObject().particleSystem.Stop();
                }
            }
            getBuffData(5);
        }

        protected void updateWalkProcess()
        {
            tempFireInterval -= Time.deltaTime;
            if(tempFireInterval < 0)
            {
                // Ending a call: the next quiet wait is AttackWaveInterval, doubled when far off
                // the field left or right, for example 2.5 seconds or 5. The flasher and particle
                // are stopped.
                if(old_mode)
                {
                    tempFireInterval = AttackWaveInterval * (isOffFieldLeftAndRight()?2:1);
                    if(highlightFlasher != null)
                        highlightFlasher.Stop();
                    if(shurikenParticle!=null)
                    {
                        if(!shurikenParticle.getParticleObject().particleSystem.isStopped)
                        {
                            shurikenParticle.getParticleObject().particleSystem.Stop();
                        }
                    }
                }else{
                    // Starting a call: the phase lasts HintAttackInterval. Zeroing the wave
                    // countdown fires the first wave on the first call frame, and the side is
                    // fixed for the whole phase.
                    tempFireInterval = HintAttackInterval;
                    tempAttackWaveInterval = 0f;
                    last_aim_pos_is_right = checkIsRightSideOnField();
                    if(shurikenParticle!=null)
                    {
                        // The previous particle goes back to the pool before a new one is taken 80
                        // above the NPC, so at most one is held.
                        MonoBasicLevel.levelManager.getParticleManager().poolShurikenParticle(8,shurikenParticle);
                        shurikenParticle = null;
                    }
                    shurikenParticle = MonoBasicLevel.levelManager.getParticleManager().poolShurikenParticle(8,new Vector3(role.position.x,role.position.y+80,role.position.z));
                    // From 1, the scale reaches the cap of 6 after ten calls (1 + 10 × 0.5).
                    SpeedScale += SpeedIncrease;
                    if(SpeedScale > SpeedScaleLimit)
                        SpeedScale = SpeedScaleLimit;
                    showHintDieDustCloud(4, false);
                }
                // Both branches flip the phase and keep the animator "Call" bool in step with it.
                old_mode = !old_mode;
                instanceAnimator.SetBool("Call",old_mode);
            }else if(old_mode){
                // Waves and the light effect update every frame only while the call phase lasts.
                updateThrowArrowWave();
                updateLightEffect();
            }
        }

        protected virtual void updateThrowArrowWave()
        {
            int fieldFloorY = MonoBasicLevel.levelManager.arof();
            float FieldFloorY = fieldFloorY;
            int fieldCeilY = MonoBasicLevel.levelManager.aroh();
            float FieldCeilY = fieldCeilY;
            int FieldLeftX = MonoBasicLevel.levelManager.getYOfBottomRoad();
            float FieldRightX = MonoBasicLevel.levelManager.getYOfTopRoad();
            float ArrowXSplitAxis;
            // Waves start 100 inside the edge of the side captured at call start, and their x is
            // spread up to 100 either way around that axis.
            if(last_aim_pos_is_right)
                ArrowXSplitAxis = FieldRightX - 100f;
            else
                ArrowXSplitAxis = FieldLeftX + 100f;
            this.tempAttackWaveInterval -= Time.deltaTime;
            if(tempAttackWaveInterval <= 0)
            {
                // At scale 1 the wave interval is 0.5, equal to the whole call phase, so one wave
                // fires. At scale 6 it is about 0.083, about six waves per phase.
                tempAttackWaveInterval = HintAttackInterval / SpeedScale;
                DynamicObjectManager dom = MonoBasicLevel.levelManager.getDynamicObjectManager();
                float ArrowLeftX = UnityEngine.Random.Range(ArrowXSplitAxis - 100f, ArrowXSplitAxis + 100f);
                int ArrowCentralX = (int)ArrowLeftX;
                int ArrowCentralY = (int)UnityEngine.Random.Range(FieldFloorY, FieldCeilY);
                int ArrowCentralZ = fetchEnemyCollisionCenter();
                int ArrowDirection;
                // Waves from the right side travel in direction -1, and waves from the left in +1.
                if(last_aim_pos_is_right) ArrowDirection = -1;
                else ArrowDirection = 1;
                dom.registerNPC320OnfiledLightArrowWave(ArrowCentralX, ArrowCentralY, ArrowCentralZ, ArrowDirection);
                showHintDieDustCloud(5, false);
            }
        }

        protected virtual void updateLightEffect()
        {
            // The effect is created once and parented to the head joint. Its x offset of 4.22 is
            // mirrored by the current side, and it starts fully transparent.
            if(!light_effect_game_object)
            {
                Transform role_head = role.Find("BodyRoot/UpBody/Head/Front_Hair/Front_Hair_J");
                if(role_head)
                {
                    light_effect_game_object = ((GameObject)Object.Instantiate(AssetBundleManager.getInstance().loadResoure("Effect/Particle/NPCLightEffect")));
                    light_effect_game_object.transform.parent = role_head;
                    light_effect_game_object.transform.position = new Vector3(role_head.position.x + (!checkIsRightSideOnField() ? -4.22f : 4.22f), role_head.position.y - 52.75f, role_head.position.z - 0.5f);
                    light_effect_game_object.transform.localScale = Vector3.one;
                    light_effect_game_object.renderer.material.SetColor("_Color", new Color(1, 1, 1, 0));
                }

                // If the head joint is absent, light_effect_game_object stays null and the
                // flasher is not created.
                if(highlightFlasher == null && light_effect_game_object)
                    highlightFlasher = new Flasher(light_effect_game_object.renderer, new Color(1, 1, 1, 1), highlightFlasherPara[0], highlightFlasherPara[1], highlightFlasherPara[2], 2, new Color(1, 1, 1, 0), highlightFlasherPara[3], true);
            }

            // The flasher is started with 9999 flashes when idle and advanced every frame of the
            // call phase.
            if(highlightFlasher != null)
            {
                if(!highlightFlasher.IsFlashing())
                    highlightFlasher.StartFlash(9999);

                highlightFlasher.Update();
            }
        }

        /// <summary>
        /// The base state is cleared first, then the call phase ends and the quiet timer restarts.
        /// </summary>
        public override void clearCallState()
        {
            base.clearCallState();
            updateCallUnitState();
        }

        protected void updateCallUnitState()
        {
            old_mode = false;
            instanceAnimator.SetBool("Call",old_mode);
            this.tempFireInterval = AttackWaveInterval;

            // The flasher is stopped only when the light effect exists; the effect object itself
            // is destroyed only in setDieState.
            if(light_effect_game_object != null)
            {
                if(highlightFlasher!=null) highlightFlasher.Stop();
            }
            if(shurikenParticle != null)
            {
                if(!shurikenParticle.getParticleObject().particleSystem.isStopped)
                {
                    shurikenParticle.getParticleObject().particleSystem.Stop();
                }
            }
            getBuffData(5);
        }

        protected void updateTouchAttack()
        {
            // After a touch, further checks wait TouchAttackInterval, 2 seconds; until something
            // is touched, a check runs every frame.
            if(tempTouchAttackInterval > 0)
            {
                tempTouchAttackInterval -= Time.deltaTime;
            }else{
                List<ICollision> touched_list = InteractiveManager.getTouchedCollisionList(this, EntityData.NPC_GROUP_TYPES, new int[]{1});
                if(touched_list.Count > 0)
                {
                    tempTouchAttackInterval = TouchAttackInterval;
                    // The touch effect appears 90 above the NPC. Nothing in this method changes
                    // the touched entities.
                    Vector3 effect_pos = role.position;
                    effect_pos.y = effect_pos.y + 90f;
                    MonoBasicLevel.levelManager.getEffectManager().CreateParticle((int)getTouchEffectID(), effect_pos);
                    showHintDieDustCloud(6, false);
                }
            }
        }

        public override int getYOffset()
        {
            // YOffset 130 is truncated to int.
            return (int)YOffset;
        }

        public override AttackData getAttackData(ICollision enemy)
        {
            Vector3 enemyPos = enemy.getPosition();
            // The angle is atan2 of the z and x gaps from this NPC to the enemy. For example, an
            // enemy straight along +z gives π/2.
            return DataLogicV2.reviseAttackData(
                new AttackData(getModifiedID(), raw_atk_value, checkIsRightSideOnField(), true, 150f, Mathf.Atan2(enemyPos.z - role.position.z, enemyPos.x - role.position.x))
            );
        }

        public bool isOffFieldLeftAndRight()
        {
            // Adds a 300 margin past both road bounds. For example, with bounds 0 and 1000 the NPC
            // counts as off-field below -300 or above 1300.
            float FieldLeftX = MonoBasicLevel.levelManager.getYOfBottomRoad() - 300f;
            float FieldRightX = MonoBasicLevel.levelManager.getYOfTopRoad() + 300f;
            return (getPosition().x < FieldLeftX || getPosition().x > FieldRightX);
        }
    }
}
