/*
 * Sets up an NPC that pins itself beside its target player instead of walking. State 0 plays a fly
 * clip for a short timer, state 1 places the mesh at an offset next to the player each tick, and
 * state 3 plays a death clip and starts a fade. The constructor loads per-level stats, calls
 * _init, replaces _stateMaintainTimerMax and then calls _onEnable, which always starts in state 0
 * whatever is_ComeOut holds. There is no attack state: both update methods handle only 0, 1 and 3
 * and throw on any other value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class NPC_180 : BaseNPC
    {
        /// <summary>
        /// Upper bound in seconds for the random countdown held in _time.
        /// </summary>
        protected const float TIME_CHANGE_ENTITY = 5f;

        protected int MAX_HEALTH;
        protected string RUN_NAME;
        protected string HIT_NAME;
        protected string DIE_NAME;
        protected string FLY_NAME;

        /// <summary>
        /// First material's render queue, saved in _onEnable and written back when state 0 ends.
        /// </summary>
        private int _org_renderQueue;

        protected float _time;

        public NPC_180(GameObject gameObject, int id, int type, bool is_ComeOut, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) : base()
        {
            int level = MonoBasicLevel.levelManager.getLevelIndex();

            // Constants
            MAX_HEALTH = 805310720;
            RUN_NAME = "NPC_180Run";
            HIT_NAME = "NPC_180Hit";
            DIE_NAME = "NPC_180Die_1";
            FLY_NAME = "NPC_180Fly";

            MAX_DIZZY_VALUE = 60;
            dizzyMax = NPC_180_Data.getDizzyMax(level);
            dizzyDecreasePace = 100;
            // Both speeds are 1; the run clip rate in _loadAnimationState is a fixed 3 rather than
            // a ratio of these.
            maxRunSpeed = 1f;
            walk = 1f;
            ability_Radius = 120f;
            MAX_BEATBACK_SPEED = 1f;
            BEATBACK_SPEED_DECREASE_PACE = 866f;
            maxHp = NPC_180_Data.getMaxHp(level);
            entityFor10PercentDamnageValue = 0.11f;
            attack_cooldown_timer_set = NPC_180_Data.getAttackSpeed(level);
            attackPower = NPC_180_Data.getAttackPower(level);

            _init(
                gameObject, // GameObject gameObject,
                805310720, // int new_MAX_HEALTH,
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

            // Per-state timer lengths indexed by _state: 0.5 s for state 0 and 3.4 s for state 3.
            // The array is replaced after _init and before _onEnable, which reads slot 0.
            _stateMaintainTimerMax = new float[] { 0.5f, 0f, 0f, 3.4f };
            _onEnable(is_ComeOut);
        }

        public override void _loadAnimationState()
        {
            _skeleton.wrapMode = WrapMode.Loop;
            // Rate is 3, or 3 × 0.7692308 ≈ 2.31 in story mode.
            _skeleton[RUN_NAME].speed = 3f * (_isStoryMode() ? 0.7692308f : 1f);
            _skeleton[HIT_NAME].layer = 3;
            _skeleton[HIT_NAME].blendMode = AnimationBlendMode.Additive;
            _skeleton[HIT_NAME].weight = 1f;
            _skeleton[HIT_NAME].wrapMode = WrapMode.Once;
            _skeleton[HIT_NAME].speed = 1f;
            _skeleton[DIE_NAME].speed = 1.2f;
            _skeleton[DIE_NAME].wrapMode = WrapMode.ClampForever;
            _skeleton[FLY_NAME].wrapMode = WrapMode.ClampForever;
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
            // The push flag is not read, so every enable restarts the fly state with a full
            // 0.5-second timer.
            _state = 0;
            _stateMaintainTimer = _stateMaintainTimerMax[0];
            _time = UnityEngine.Random.value * TIME_CHANGE_ENTITY;
            // Resets the mesh's forward angle to 240 on each enable.
            TransformExtension.setZeroForwardAngle(_meshTran, 240f);
        }

        protected override void _onStateMachineUpdate()
        {
            switch (_state)
            {
                case 0:
                    // The fly clip is ClampForever, so it holds its last frame until state 1
                    // crossfades to the run clip.
                    _skeleton.CrossFade(FLY_NAME);
                    break;
                case 1:
                    _skeleton.CrossFade(RUN_NAME);
                    if (_time >= 0)
                    {
                        _time -= Time.deltaTime;
                    }
                    if (_isHited)
                    {
                        var state = _skeleton.Play(HIT_NAME);
                        _monsterAction.kji(3);
                    }
                    if (_time < 0)
                    {
                        _time = UnityEngine.Random.value * TIME_CHANGE_ENTITY;
                        _monsterAction.kji(2);
                    }
                    break;
                case 3:
                    // Forward rotation is set to 0 on every death tick, clearing the ±10 tilt
                    // applied while following the player.
                    TransformExtension.setForwardRotation(_meshTran, 0f);
                    if (!_isDieAnimationPlaying())
                    {
                        var state2 = _skeleton.Play(DIE_NAME);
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
                    // True only on the first tick of state 0, since _onEnable set the timer to
                    // exactly this value.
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
                    // No transition leaves state 1 inside this method; it only repositions the
                    // mesh.
                    _changeNPC180Position();
                    break;
                case 3:
                    _stateMaintainTimer -= Time.deltaTime;
                    // The fade starts once 0.72 s or less remain, on ticks where aozx() returns
                    // false.
                    if (_stateMaintainTimer <= 0.72f && !dieFadeOut.aozx())
                    {
                        dieFadeOut.aozw(6);
                    }
                    break;
                default:
                    throw new InvalidStateException();
            }
        }

        protected void _changeNPC180Position()
        {
            if (_isBeatBack())
            {
                return;
            }

            // The as-cast gives null when the target is absent or is not a BasicPlayer, and then
            // the mesh stays where it is.
            var player = _targetEntity as BasicPlayer;
            if (player != null)
            {
                // Vector3 is a struct, so flipping a_rel.x changes only this local copy, not
                // NPC_180_Data.REL_POS.
                Vector3 a_rel = NPC_180_Data.REL_POS;
                // Mirrors the offset, the X scale and the tilt by the player's facing. Example: if
                // REL_POS.x were 40 it becomes -40 when the player faces left, with a tilt of -10
                // instead of 10.
                if (player.isFaceToLeft())
                {
                    a_rel.x = -a_rel.x;
                    // Scale X is taken from localScale.z and negated when mirroring, so its size
                    // follows the z scale.
                    TransformExtension.setForwardScaleX(_meshTran, -_meshTran.localScale.z);
                    TransformExtension.setForwardRotation(_meshTran, -10f);
                }
                else
                {
                    TransformExtension.setForwardScaleX(_meshTran, _meshTran.localScale.z);
                    TransformExtension.setForwardRotation(_meshTran, 10f);
                }
                // Position is written directly each tick, without going through CollisionManager.
                _meshTran.position = player.getPosition() + a_rel;
            }
        }

        /// <summary>
        /// Does not call the base version; it only clears the hit flag.
        /// </summary>
        protected override void _createKnockedWhenStandOnCheckPoint()
        {
            _isHited = false;
        }

        protected override void _onBehaviourTakeDamage(bool isFromAttack, float damnageValue, AttackData.AttackFeature attackfeature, AttackData.AttackType attackType, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode attackMode, IEntity srcEntity)
        {
            // In a super-ally environment the hit is ignored entirely.
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }

            base._onBehaviourTakeDamage(isFromAttack, damnageValue, attackfeature, attackType, attackLevel, attackRange, attackMode, srcEntity);

            // Restores normal hit clip speed after a story hit set it to 0.3.
            _skeleton[HIT_NAME].speed = 1;
        }

        public override void _onStoryTakeDamage(int hurtValue, float hurtAngle)
        {
            if (monsterDataBattle.isSuperAllyAttackEnemyEnvironment())
            {
                return;
            }
            // Scales by the runtime multipliers and the level defense coefficient with no extra
            // 0.3 factor, then truncates: 100 with all factors at 1 stays 100.
            hurtValue = (int)((float)hurtValue * (_runtimeFakeDefenseMulti * _hurtValueMulti * NPCData.getEnemyRuntimeDefCoefficent(MonoBasicLevel.levelManager.getLevelIndex(), _getMonsterRes(null))));
            // A dying NPC takes no knockback.
            if (_state == 3)
            {
                return;
            }
            // Any other hit forces state 1 and clears dizziness, which also ends the fly state
            // early.
            _state = 1;
            if (_isDizzy)
            {
                _isDizzy = false;
                _onRecoverFromDizzy();
            }
            // Adds knockback along hurtAngle in radians; at π/2 a hurt of 100 adds 100 to z only.
            _offsetSpeed_x += (float)hurtValue * Mathf.Cos(hurtAngle);
            _offsetSpeed_z += (float)hurtValue * Mathf.Sin(hurtAngle);
            _skeleton[HIT_NAME].speed = 0.3f;
        }
    }
}
