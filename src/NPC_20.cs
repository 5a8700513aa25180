/*
 * Sets up a melee NPC that also serves as a base for variants. The public constructor picks a
 * random death clip, loads the level's speeds and stats from NPC_20_Data, and calls _init and then
 * _onEnable; the protected parameterless constructor and _init2 let subclasses run those steps
 * with their own values. Behaviour is a four-state machine sharing _state, _stateMaintainTimer and
 * _time: born (0) on a timer, running toward a target (1), attacking (2) and dying with a fade
 * (3). _onStateMachineUpdate picks the clip for each state and _onStateUpdate advances timers and
 * transitions, while story-mode hits become knockback directly.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_20 : BaseNPC
    {
        /// <summary>
        /// Upper bound in seconds for the random countdown held in _time.
        /// </summary>
        protected const float TIME_CHANGE_ENTITY = 5f;

        protected int MAX_HEALTH;
        protected string RUN_NAME;
        protected string HIT_NAME;
        protected string ATTACK_NAME;
        protected string DIE_NAME;
        protected string BORN_NAME;
        /// <summary>
        /// Body material render queue saved by _onEnable and restored when the born state ends.
        /// </summary>
        private int _org_renderQueue;

        /// <summary>
        /// Countdown to the next kji(2) call while running.
        /// </summary>
        protected float _time;

        public NPC_20(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) : base()
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            MAX_HEALTH = 805307136;
            RUN_NAME = "NPC_20Run";
            HIT_NAME = "NPC_20Hit";
            ATTACK_NAME = "NPC_20Attack";

            // One draw splits the death clip 10% / 45% / 45% across Die_3, Die_2 and Die_1; a draw
            // of 0.7 lands on Die_1.
            float random = Random.value;
            if (random < 0.1f)
                DIE_NAME = "NPC_20Die_3";
            else if (random < 0.55f)
                DIE_NAME = "NPC_20Die_2";
            else
                DIE_NAME = "NPC_20Die_1";

            BORN_NAME = "NPC_20Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_20_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            // Speeds come from level data, so the run clip rate set in _loadAnimationState varies
            // with the level.
            maxRunSpeed = NPC_20_Data.getMaxRunSpeed(level);
            walk = NPC_20_Data.getWalkSpeed(level);
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_20_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 60f;
            zRange = 50f;
            maxStraightRange = 100f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_20_Data.getAttackSpeed(level);
            attackPower = NPC_20_Data.getAttackPower(level);

            // The MAX_HEALTH field and this argument repeat the same literal and are not linked.
            _init(
                gameObject, // GameObject gameObject,
                805307136, // int new_MAX_HEALTH,
                id, // int id,
                type, // int type,
                dropGroup, // int dropGroup,
                extra_drop_ids, // List<int> extra_drop_ids,
                pvp_extra_drop_ids, // List<int> pvp_extra_drop_ids,
                hcoop_extra_drop_ids, // List<int> hcoop_extra_drop_ids,
                uncondition_drop_ids, // List<int> uncondition_drop_ids,
                element_drop_ids, // List<int> element_drop_ids,
                can_entity_change, // bool can_entity_change,
                can_show_hp, // bool can_show_hp,
                npcId // int npcId
            );

            _onEnable(is_ComeOut);
        }

        /// <summary>
        /// Runs none of the setup: a subclass using it sets names and stats itself and then calls
        /// _init2 and _onEnable, as NPC_210 does.
        /// </summary>
        protected NPC_20()
        {
        }

        /// <summary>
        /// Passes every argument unchanged to _init.
        /// </summary>
        protected void _init2(GameObject gameObject, int l_MAX_HEALTH, int id, int type, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId)
        {
            _init(gameObject, l_MAX_HEALTH, id, type, dropGroup, extra_drop_ids, pvp_extra_drop_ids, hcoop_extra_drop_ids, uncondition_drop_ids, element_drop_ids, can_entity_change, can_show_hp, npcId);
        }

        public override void _loadAnimationState()
        {
            _skeleton.wrapMode = WrapMode.Loop;
            // Rate = walk / maxRunSpeed, times 0.7692308 in story mode. Example: walk 60 and
            // maxRunSpeed 80 give 0.75, or about 0.58 in story mode.
            _skeleton[RUN_NAME].speed = walk / maxRunSpeed * (_isStoryMode() ? 0.7692308f : 1f);
            // On layer 3 with additive blending at weight 1, the hit clip plays over the run clip,
            // and WrapMode.Once stops it after one pass.
            _skeleton[HIT_NAME].layer = 3;
            _skeleton[HIT_NAME].blendMode = AnimationBlendMode.Additive;
            _skeleton[HIT_NAME].weight = 1f;
            _skeleton[HIT_NAME].wrapMode = WrapMode.Once;
            _skeleton[HIT_NAME].speed = 1f;
            _skeleton[DIE_NAME].speed = 1.2f;
            // ClampForever freezes the death and born clips on their last frame.
            _skeleton[DIE_NAME].wrapMode = WrapMode.ClampForever;
            _skeleton[BORN_NAME].wrapMode = WrapMode.ClampForever;
        }

        protected override void _onEnable(bool push)
        {
            _inAirTime = 0f;
            _inAirHeight = 0f;
            _loadAnimationState();
            _normalActtackTimer = 0f;
            _isDizzy = false;
            // Captured so state 0 can put the queue back when it finishes.
            _org_renderQueue = ((Renderer)_getBodyMesh()).materials[0].renderQueue;
            _offsetSpeed_x = 0f;
            _offsetSpeed_z = 0f;

            // A spawn without push gets the born state with a full timer and an idle step; a
            // pushed spawn starts running at once.
            if (!push)
            {
                _state = 0;
                _stateMaintainTimer = _stateMaintainTimerMax[0];
                _idleProcess();
            }
            else
            {
                _state = 1;
            }

            // The first countdown is spread over 0–5 s, so NPCs spawned together do not call
            // kji(2) in step.
            _time = Random.value * TIME_CHANGE_ENTITY;
        }

        protected override void _onStateMachineUpdate()
        {
            switch (_state)
            {
                case 0:
                    _skeleton.CrossFade(BORN_NAME);
                    break;
                case 1:
                    _skeleton.CrossFade(RUN_NAME);
                    // Decrements only while non-negative, then redraws in the same tick once
                    // negative, calling kji(2) together with the redraw.
                    if (_time >= 0)
                    {
                        _time -= Time.deltaTime;
                    }
                    // While the hit flag is set, the additive hit clip replays over the run clip
                    // and kji(3) is called.
                    if (_isHited)
                    {
                        _skeleton.Play(HIT_NAME);
                        _monsterAction.kji(3);
                    }
                    if (_time < 0)
                    {
                        _time = Random.value * TIME_CHANGE_ENTITY;
                        _monsterAction.kji(2);
                    }
                    break;
                case 2:
                    _skeleton.CrossFade(ATTACK_NAME, 0.1f);
                    break;
                case 3:
                    if (!_isDieAnimationPlaying())
                    {
                        // During a boss rotation the death clip drawn in the constructor is
                        // replaced with Die_2.
                        if (_isBossRotate)
                        {
                            DIE_NAME = "NPC_20Die_2";
                        }
                        // Started only when no death clip is playing, so neither the clip nor
                        // kji(4) restarts each tick.
                        var state = _skeleton.Play(DIE_NAME);
                        _monsterAction.kji(4);
                    }
                    break;
                default:
                    throw new InvalidStateException();
            }
        }

        protected override void _onStateUpdate()
        {
            switch (_state)
            {
                case 0:
                    // True only on the first tick, because the timer starts at exactly this value
                    // and is decremented just after.
                    if (_stateMaintainTimer == _stateMaintainTimerMax[0])
                    {
                        _setBeatBackState(1, false);
                    }
                    _stateMaintainTimer -= Time.deltaTime;
                    if (_stateMaintainTimer <= 0f)
                    {
                        ((Renderer)_getBodyMesh()).materials[0].renderQueue = _org_renderQueue;
                        _state = 1;
                    }
                    break;
                case 1:
                    _changeDetectionBody();
                    _moveToTarget();
                    // Switches to attack with the state-2 timer only when all four tests pass: not
                    // out, no obstacle, no wall, and a valid target.
                    if (!_outCheck())
                    {
                        if (!_obstacleCheck())
                        {
                            if (!_wallCheck())
                            {
                                if (_targetCheck())
                                {
                                    _state = 2;
                                    _stateMaintainTimer = _stateMaintainTimerMax[2];
                                }
                            }
                        }
                    }
                    break;
                case 2:
                    _would_attackProcess();
                    break;
                case 3:
                    _beatBackProcess();
                    _stateMaintainTimer -= Time.deltaTime;
                    // The fade starts once 0.72 s or less remain, and aozw(6) is called only while
                    // aozx() returns false.
                    if (_stateMaintainTimer <= 0.72f)
                    {
                        if (!dieFadeOut.aozx())
                        {
                            dieFadeOut.aozw(6);
                        }
                    }
                    break;
                default:
                    throw new InvalidStateException();
            }
        }

        /// <summary>
        /// Skipped during knockback. Otherwise the destination is the target entity, then player 2,
        /// then the current position, and an obstacle, out or wall offset (first match only)
        /// replaces it before CollisionManager.kjs is called.
        /// </summary>
        protected void _moveToTarget()
        {
            if (_isBeatBack())
            {
                return;
            }

            var targetPos = _meshTran.position;
            if (_hasTargetEntity())
            {
                targetPos = _targetEntity.getPosition();
            }
            else if (_isTargetPlayer())
            {
                targetPos = MonoBasicLevel.levelManager.getPlayer2().getPosition();
            }

            if (_obstacleCheck())
            {
                targetPos = _meshTran.position + _obstacleAvoidOffset;
            }
            else if (_outCheck())
            {
                targetPos = _meshTran.position + _outAvoidOffset;
            }
            else if (_wallCheck())
            {
                targetPos = _meshTran.position + _wallAvoidOffset;
            }

            CollisionManager.kjs(this, targetPos);
        }

        protected override void _onBehaviourTakeDamage(bool isFromAttack, float damnageValue, AttackData.AttackFeature attackfeature, AttackData.AttackType attackType, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode attackMode, IEntity srcEntity)
        {
            // In a super-ally environment the hit is ignored, and even the base handler is
            // skipped.
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }

            base._onBehaviourTakeDamage(isFromAttack, damnageValue, attackfeature, attackType, attackLevel, attackRange, attackMode, srcEntity);

            // Puts the hit clip back to full speed after a story hit slowed it.
            _skeleton[HIT_NAME].speed = 1;
        }

        public override void _onStoryTakeDamage(int hurtValue, float hurtAngle)
        {
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }

            // Scaled by the runtime multipliers and the level's defense coefficient, then
            // truncated toward zero: 7 × 0.5 gives 3.
            hurtValue = (int)((float)hurtValue * (_runtimeFakeDefenseMulti * _hurtValueMulti * NPCData.getEnemyRuntimeDefCoefficent(MonoBasicLevel.levelManager.getLevelIndex(), _getMonsterRes(null))));
            // A dying NPC keeps state 3 and takes no knockback; the scaled value goes unused.
            if (_state == 3)
            {
                return;
            }

            // Otherwise the hit cancels born or attack, returns to state 1 and ends dizziness.
            _state = 1;
            if (_isDizzy)
            {
                _isDizzy = false;
                _onRecoverFromDizzy();
            }
            // Knockback velocity grows by hurtValue along hurtAngle in radians; at angle π a hurt
            // of 10 takes 10 off x.
            _offsetSpeed_x += (float)hurtValue * Mathf.Cos(hurtAngle);
            _offsetSpeed_z += (float)hurtValue * Mathf.Sin(hurtAngle);
            _skeleton[HIT_NAME].speed = 0.3f;
        }

        /// <summary>
        /// This override and _onRecoverFromDizzy only call the BaseNPC versions.
        /// </summary>
        protected override bool _targetCheck()
        {
            bool result = base._targetCheck();
            return result;
        }

        public override void _onRecoverFromDizzy()
        {
            base._onRecoverFromDizzy();
        }
    }
}
