/*
 * Sets up a melee NPC driven by a four-state integer machine: state 0 plays a born clip on a
 * timer, 1 runs toward a target and calls _monsterAction.kji(2) at random intervals, 2 attacks,
 * and 3 plays a death clip and starts a fade. The constructor loads per-level stats from
 * NPC_170_Data, calls _init, then _onEnable, which configures clips through _loadAnimationState
 * and picks state 0 or 1 from is_ComeOut. _onStateMachineUpdate picks the clip for the current
 * state and _onStateUpdate advances timers and transitions; they share _state, _stateMaintainTimer
 * and _time. Story-mode hits skip the base damage path and become knockback velocity directly.
 */
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_170 : BaseNPC
    {
        /// <summary>
        /// Upper bound in seconds for the random countdown held in _time; each new value is drawn
        /// between 0 and 5.
        /// </summary>
        protected const float TIME_CHANGE_ENTITY = 5f;

        protected int MAX_HEALTH;
        protected string RUN_NAME;
        protected string HIT_NAME;
        protected string ATTACK_NAME;
        protected string DIE_NAME;
        protected string BORN_NAME;

        /// <summary>
        /// Render queue of the body's first material, captured in _onEnable and written back when
        /// the born state ends.
        /// </summary>
        private int _org_renderQueue;

        /// <summary>
        /// Seconds until the running state next calls _monsterAction.kji(2); a negative value means
        /// it has just expired and is redrawn in the same tick.
        /// </summary>
        protected float _time;

        public NPC_170(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) : base()
        {
            // The level index is read once, so every NPC_170_Data lookup below uses the same
            // level.
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            MAX_HEALTH = 805310464;
            RUN_NAME = "NPC_170Run";
            HIT_NAME = "NPC_170Hit";
            ATTACK_NAME = "NPC_170Attack";
            DIE_NAME = "NPC_170Die";
            BORN_NAME = "NPC_170Born";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_170_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            maxRunSpeed = 33f;
            walk = 33f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_170_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            xRange = 100f;
            zRange = 50f;
            maxStraightRange = 110f;
            maintainTime_max = 0.8f;
            stopTime_max = 800f;
            attack_cooldown_timer_set = NPC_170_Data.getAttackSpeed(level);
            attackPower = NPC_170_Data.getAttackPower(level);

            // The MAX_HEALTH field and this argument repeat the same literal; changing one does
            // not change the other.
            _init(
                gameObject, // GameObject gameObject,
                805310464, // int new_MAX_HEALTH,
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

            // is_ComeOut picks the starting state: false starts the born sequence (state 0), true
            // goes straight to running (state 1).
            _onEnable(is_ComeOut);
        }

        public override void _loadAnimationState()
        {
            _skeleton.wrapMode = WrapMode.Loop;
            // The run clip rate is walk / maxRunSpeed, slowed further in story mode: here 33 / 33
            // = 1, so the rate is 1 normally and 0.7692308 in story mode.
            _skeleton[RUN_NAME].speed = walk / maxRunSpeed * (_isStoryMode() ? 0.7692308f : 1f);
            // The hit clip sits on layer 3 with additive blending at full weight, so it plays over
            // the run clip instead of replacing it, and WrapMode.Once ends it after one pass.
            _skeleton[HIT_NAME].layer = 3;
            _skeleton[HIT_NAME].blendMode = AnimationBlendMode.Additive;
            _skeleton[HIT_NAME].weight = 1f;
            _skeleton[HIT_NAME].wrapMode = WrapMode.Once;
            _skeleton[HIT_NAME].speed = 1f;
            // ClampForever holds the last frame of the death and born clips, so they do not loop.
            _skeleton[DIE_NAME].speed = 1.2f;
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
            _org_renderQueue = ((Renderer)_getBodyMesh()).materials[0].renderQueue;
            _offsetSpeed_x = 0f;
            _offsetSpeed_z = 0f;
            // Only a spawn without push enters state 0 with a full born timer and runs
            // _idleProcess; both paths draw a new _time below.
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

            // Random.value lies in [0, 1], so the first countdown falls between 0 and 5 seconds,
            // spreading out NPCs spawned together.
            _time = Random.value * TIME_CHANGE_ENTITY;
        }

        protected override void _onStateMachineUpdate()
        {
            // Any state outside 0–3 throws InvalidStateException.
            switch (_state)
            {
                case 0:
                    _skeleton.CrossFade(BORN_NAME);
                    break;
                case 1:
                    _skeleton.CrossFade(RUN_NAME);
                    // Once _time drops below zero it is redrawn and kji(2) fires in the same tick.
                    // Example: _time 0.01 with deltaTime 0.02 gives -0.01, so it resets at once.
                    if (_time >= 0)
                    {
                        _time -= Time.deltaTime;
                    }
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
                    // The guard stops the death clip from restarting every tick; kji(4) is called
                    // only when the clip starts.
                    if (!_isDieAnimationPlaying())
                    {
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
                    // True only on the first tick, because _onEnable set the timer to exactly this
                    // value and it is decremented just after.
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
                    // Attacks only when no out, obstacle or wall check fires and _targetCheck
                    // passes; the attack state gets its own timer from slot 2.
                    if (!_outCheck() && !_obstacleCheck() && !_wallCheck() && _targetCheck())
                    {
                        _state = 2;
                        _stateMaintainTimer = _stateMaintainTimerMax[2];
                    }
                    break;
                case 2:
                    _would_attackProcess();
                    break;
                case 3:
                    _beatBackProcess();
                    _stateMaintainTimer -= Time.deltaTime;
                    // The fade starts once 0.72 s or less remain, and aozw(6) is called only on
                    // ticks where aozx() returns false.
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
        /// Does nothing during knockback. Otherwise it picks a destination, lets an avoidance
        /// offset replace it, and passes it to CollisionManager.kjs.
        /// </summary>
        protected void _moveToTarget()
        {
            if (_isBeatBack())
            {
                return;
            }

            // With neither a target entity nor a player target, the destination is the current
            // position, so the NPC holds still.
            var targetPos = _meshTran.position;
            if (_hasTargetEntity())
            {
                targetPos = _targetEntity.getPosition();
            }
            else if (_isTargetPlayer())
            {
                targetPos = MonoBasicLevel.levelManager.getPlayer2().getPosition();
            }

            // Avoidance takes priority over the target and is checked in the order obstacle, out,
            // wall; only the first match is applied.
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
            // In a super-ally environment the hit is ignored entirely and the base handler never
            // runs.
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }

            base._onBehaviourTakeDamage(isFromAttack, damnageValue, attackfeature, attackType, attackLevel, attackRange, attackMode, srcEntity);

            // Restores normal hit clip speed after _onStoryTakeDamage may have slowed it to 0.3.
            _skeleton[HIT_NAME].speed = 1;
        }

        public override void _onStoryTakeDamage(int hurtValue, float hurtAngle)
        {
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }

            // Scales the hit by the runtime multipliers, the level's defense coefficient and an
            // extra 0.3, then truncates: 100 with all other factors at 1 gives 30.
            hurtValue = (int)((float)hurtValue * (_runtimeFakeDefenseMulti * _hurtValueMulti * 0.3f * NPCData.getEnemyRuntimeDefCoefficent(MonoBasicLevel.levelManager.getLevelIndex(), _getMonsterRes(null))));
            if (_state == 3)
            {
                return;
            }
            // Any hit that reaches here interrupts born or attack, forces running and clears
            // dizziness.
            _state = 1;
            if (_isDizzy)
            {
                _isDizzy = false;
                _onRecoverFromDizzy();
            }
            // Adds knockback velocity along hurtAngle in radians: a hurt of 30 at angle 0 adds 30
            // to x and nothing to z.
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
