/*
 * A boss variant whose hit handling applies flat damage reduction, stacks range damage popups,
 * strikes back at the player who dealt the hit, plays a hit splash, and passes each hit's value to
 * the level manager. Pushes and state-machine checks are turned off by empty overrides.
 * GetActualHpValue reports m_hsPerTime, which starts at 0 and is not changed here.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BaseWorldBoss : BaseBoss
    {
        protected global::SafeFloat m_hsPerTime;

        public BaseWorldBoss()
        {
            m_hsPerTime = new global::SafeFloat(0);
        }

        protected override void OnBeAttacked(bool isPlayer, float value, AttackData.AttackFeature attackFeature, AttackData.AttackType attackType, AttackData.AttackLevel attackLevel, AttackData.AttackRange attackRange, AttackData.AttackMode attackMode, IEntity _attacker)
        {
            if (m_NPCStateMachine.inCage() || value == 0)
            {
                return;
            }
            m_isAttackableFlag = true;
            // A hit is processed when its side flag equals this boss's own IsPlayer, when no
            // shield is up, or while charging. Otherwise it skips straight to the debug popup and
            // the level report.
            if (isPlayer == IsPlayer() || !IsShielded() || IsCharging())
            {
                if (m_isActive)
                {
                    float guardedAtk = m_NPCStateMachine.GetGuardedAttack();
                    // Flat reduction with a floor of 1: 10 with a reduction of 3 becomes 7, and 2
                    // with a reduction of 3 becomes 1.
                    value = (value - m_damageReduction) > 0 ? (value - m_damageReduction) : 1;
                    if (_attacker != null)
                    {
                        if (attackMode == AttackData.AttackMode.RANGE)
                        {
                            GameObject _damageEffect = MonoBasicLevel.levelManager.GetUIDamageNumberActor().ShowDamageText(attackLevel, (int)value, m_entity.transform.position, true);
                            // Range hits stack popups. If the newest popup sits less than
                            // m_lowestEffectHeight above the boss (its height minus 90), every
                            // live popup is raised by the shortfall before the new one joins;
                            // lowest 100 and target 60 lift all by 40. A destroyed newest popup
                            // counts as exactly the lowest height, so nothing moves.
                            if (m_damagePopups.Count > 0)
                            {
                                float targetHeight = m_damagePopups[m_damagePopups.Count - 1] == null ? m_lowestEffectHeight : (m_damagePopups[m_damagePopups.Count - 1].transform.position.y - GetPosition().y - 90.0f);
                                if (targetHeight < m_lowestEffectHeight)
                                {
                                    for (int i = 0; i < m_damagePopups.Count; i++)
                                    {
                                        if (m_damagePopups[i])
                                        {
                                            TransformExtension.TranslateY(m_damagePopups[i].transform, m_lowestEffectHeight - targetHeight);
                                        }
                                    }
                                }
                            }
                            m_damagePopups.Add(_damageEffect);
                        }
                        else
                        {
                            MonoBasicLevel.levelManager.GetUIDamageNumberActor().ShowDamageText(attackLevel, (int)value, m_entity.transform.position, false);
                        }
                        // The player who dealt the hit is struck back only if alive and not
                        // guarding.
                        BasicPlayer _player = _attacker as BasicPlayer;
                        if (_player != null)
                        {
                            if (_player.IsAlive())
                            {
                                if (!_player.isGuarding())
                                {
                                    // The return damage is the reduced value capped by the guarded
                                    // attack: value 7 with a guarded attack of 5 gives 5.
                                    float finalValue = Mathf.Min(value, guardedAtk);
                                    if (BreakImmunity())
                                    {
                                        // Break damage is dealt only while the player's health
                                        // share is at or above its threshold (toc).
                                        if (_player.apnr() >= _player.toc.value)
                                        {
                                            _player.BeAttacked(this, DataLogicV2.Pack(new AttackData(this as IEntity, finalValue * EliteSkillData.ATK_STRENGTHEN_FACTOR, !_player.IsPlayer(), true, 0, 0, AttackData.AttackFeature.NONE, AttackData.AttackType.BLOW, AttackData.AttackSource.Essence, AttackData.AttackRange.RANDOM, AttackData.AttackMode.MELEE, AttackData.AttackLevel.NORMAL)));
                                        }
                                    }
                                    // With a thunder effect that is not blocked, a thunder strike
                                    // is generated at the player's position, with a short range
                                    // scaled by the difficulty multiplier, and MateSkillDamage
                                    // runs.
                                    if (HasThunderEffect())
                                    {
                                        if (!IsThunderBlocked())
                                        {
                                            Vector3 position = _player.GetPosition();
                                            float _range = EliteSkillData.RANGE_SHORT * NPCData.LevelMultiplier[MonoBasicLevel.levelManager.GetDifficulty()];
                                            NPCElectThunder _thunder = MonoBasicLevel.levelManager.GetMatcher().GenerateElectThunder((int)position.x, (int)position.z, _range, (float)EliteSkillData.BLINK_SCALE, EliteSkillData.BLINK_FREQUENCY);
                                            MateSkillDamage(true);
                                        }
                                    }
                                    _player.BeAttacked(finalValue, attackRange);
                                    // The player is pushed back only while the boss is in action
                                    // and pushback is not disabled.
                                    if (IsInAction())
                                    {
                                        if (!IsPushBackDisabled())
                                        {
                                            _player.PushBack();
                                            _player.__n465a2bc90d4b81f7bbea3071();
                                        }
                                    }
                                }
                            }
                        }
                        // A hit splash plays at a random offset inside this level's range and
                        // centre, relative to the boss, facing the way the hit came from.
                        Vector2 _aggrRange = NPCData.GetAggrRange(m_level);
                        Vector2 _reposition = new Vector2(UnityEngine.Random.Range(_aggrRange.x, NPCData.GetAggrRange(m_level).y), UnityEngine.Random.Range(NPCData.GetAggrCenter(m_level).x, NPCData.GetAggrCenter(m_level).y));
                        Vector3 _aggrPoolBase = new Vector3(m_entity.transform.position.x + _reposition.x, m_entity.transform.position.y + _reposition.y, m_entity.transform.position.z);
                        MonoBasicLevel.levelManager.GetFx().pl(_aggrPoolBase, isPlayer);
                        // Only chemical hits do anything extra here, two Chemical calls; the other
                        // listed types do nothing.
                        switch (attackType)
                        {
                            case AttackData.AttackType.BLOW:
                            case AttackData.AttackType.ELECTRIC:
                            case AttackData.AttackType.FIRE:
                                break;
                            case AttackData.AttackType.CHEMICAL:
                                Chemical(1, 117);
                                Chemical(1, 136);
                                break;
                            case AttackData.AttackType.ICE:
                            case AttackData.AttackType.WIND:
                            case AttackData.AttackType.STONE:
                                break;
                        }
                    }
                }
                // The hurt reaction runs for every processed hit, active or not. If the state
                // machine reports the cage afterwards, OnUseSpell runs with isPlayer as its first
                // flag and forced set.
                m_OnHurt.OnHit(1);
                if (m_NPCStateMachine.inCage())
                {
                    OnUseSpell(isPlayer, true);
                }
            }

            // value is the reduced amount only when the active branch ran; otherwise it is still
            // the raw hit.
            if (GlobalVars.DEBUG)
            {
                MonoGizmoManager.GetInstance().PopupTextAtWorld(m_entity.transform.position, "-" + value.ToString("F2"));
            }
            // Every hit that passes the opening checks is recorded, shielded or not: the level
            // design counts it toward the boss score.
            MonoBasicLevel.levelManager.ahak(value);
        }

        /// <summary>
        /// Left empty so a world boss takes no push from BaseBoss.OnBeAffected.
        /// </summary>
        public override void OnBeAffected(int _index, float _time)
        {
        }

        public override void OnCheckStateMachine()
        {
        }

        /// <summary>
        /// Reports m_hsPerTime rather than the current health fields.
        /// </summary>
        public override float GetActualHpValue()
        {
            return m_hsPerTime.value;
        }
    }
}
