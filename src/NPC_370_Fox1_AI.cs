/*
 * Drives the fox boss's skill use. The constructor builds a table of four skills keyed 4, 5, 7 and
 * 8, with cooldowns and MP costs for the current level. Each UpdateAI ticks every skill, counts
 * down a shared global cooldown, and then checks the debug keys and the automatic selection. Every
 * cast goes through TryCastSkill. It requires a negative global cooldown and a known, available
 * skill, adds that skill's cooldown to the global one, and hands the skill to the owner's
 * CastSkill.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace QuavaVan
{
    public class NPC_370_Fox1_AI : BaseBossAI
    {
        /// <summary>
        /// Claws are only tried while the target lies inside this box: under 300 apart in x and
        /// under 400 in z.
        /// </summary>
        public const float FOX_ATTCK_MAX_DISTANCE_Z = 400f;
        public const float FOX_ATTCK_MAX_DISTANCE_X = 300f;
        private Dictionary<int, BaseBossSkill> _skillDic;
        /// <summary>
        /// Starts at 0. UpdateAI subtracts deltaTime before any cast attempt, so a cast is already
        /// possible on the first update.
        /// </summary>
        private SafeFloat _skillGCD = new SafeFloat(0f);
        public NPC_370_Fox1_AI(BaseBoss owner) : base(owner)
        {
            int id = MonoBasicLevel.levelManager.GetMonsterLevel();
            this._skillDic = new Dictionary<int, BaseBossSkill>();
            // Ids 4 and 5 are both claws and differ only in their cooldown and MP data. Id 8 uses
            // the fireball class with the punch cooldown and MP cost.
            _skillDic.Add(4, new NPC_370_Fox_Claw(owner, 4, NPC_370_Fox1_Data.GetClawCD(id), NPC_370_Fox1_Data.GetClawMpCost(id), 1.2f));
            _skillDic.Add(5, new NPC_370_Fox_Claw(owner, 5, NPC_370_Fox1_Data.GetClawEnrageCD(id), NPC_370_Fox1_Data.GetClawEnrageMpCost(id), 1.2f));
            _skillDic.Add(7, new NPC_370_Fox_FireShock(owner, 7, NPC_370_Fox1_Data.GetFireShockCD(id), NPC_370_Fox1_Data.GetFireShockMpCost(id), 2.5f));
            _skillDic.Add(8, new NPC_370_Fox_FireBall(owner, 8, NPC_370_Fox1_Data.GetPunchCD(id), NPC_370_Fox1_Data.GetPunchMpCost(id), 1.4f));
        }
        protected override void UpdateAI()
        {
            foreach(BaseBossSkill skill in _skillDic.Values) {
                skill.AIUpdate();
            }
            // Counting stops once the value goes negative, so it settles just below zero.
            if(_skillGCD.value >= 0) {
                _skillGCD.value -= Time.deltaTime;
            }
            TestAttack();
            TestAttack1();
            TestSkill();
        }
        #region Test Func
        private void TestAttack()
        {
            // Only one key is honoured per frame, with 5 checked first and 8 last.
            if(Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5)) {
                TryCastSkill(4);
            } else if(Input.GetKey(KeyCode.Alpha6) || Input.GetKey(KeyCode.Keypad6)) {
                TryCastSkill(5);
            } else if(Input.GetKey(KeyCode.Alpha7) || Input.GetKey(KeyCode.Keypad7)) {
                TryCastSkill(7);
            } else if(Input.GetKey(KeyCode.Alpha8) || Input.GetKey(KeyCode.Keypad8)) {
                TryCastSkill(8);
            }
        }
        protected void TryCastSkill(int skillId)
        {
            if(_skillGCD.value >= 0) {
                return;
            }
            if(this._skillDic.ContainsKey(skillId)) {
                if(_skillDic[skillId].IsSkillAvailable()) {
                    // Example: a global cooldown of -0.01 and a skill cooldown of 3 give 2.99,
                    // which blocks every skill for that long.
                    _skillGCD.value = _skillGCD.value + _skillDic[skillId].GetSkillCooldown();
                    _owner.CastSkill(_skillDic[skillId]);
                }
            }
        }
        private void TestAttack1()
        {
            return;
        }
        #endregion
        protected override void SelectSkill()
        {

            // Throws KeyNotFoundException if the owner's current skill id is not in the table.
            _skillDic[_owner.CurrSkillId()].UpdateAI();
        }
        public BaseBossSkill GetSkillById(int skillId)
        {
            return _skillDic[skillId];
        }
        #region Skill
        private void TestSkill()
        {
            if(GlobalVars.IsInputBlocked || !_owner.IsTargetNotNull()) {
                return;
            }
            // Despite its name, this holds the target's position.
            var bossPos = _owner.GetTarget().GetPosition();
            float distanceX = bossPos.x - _owner.GetBodyPos().x;
            float distanceZ = bossPos.z - _owner.GetBodyPos().z;

            float disToTargetX = Mathf.Abs(distanceX);

            int skillCastId = 0;
            // skillCastId is set even when TryCastSkill refuses because of the global cooldown.
            // Claws are therefore skipped whenever skill 8 or 7 is available.
            if(_skillDic[8].IsSkillAvailable()) {
                TryCastSkill(8);
                skillCastId = 8;
            } else if(_skillDic[7].IsSkillAvailable()) {
                TryCastSkill(7);
                skillCastId = 7;
            }
            if(skillCastId <= 0
                && disToTargetX < FOX_ATTCK_MAX_DISTANCE_X
                && Mathf.Abs(distanceZ) < FOX_ATTCK_MAX_DISTANCE_Z) {
                // Example: the target is 100 away in x and 50 higher in z, so skill 5 is tried. A
                // target at a lower or equal z tries skill 4.
                if(bossPos.z > _owner.GetBodyPos().z) {
                    if(_skillDic[5].IsSkillAvailable()) {
                        TryCastSkill(5);
                    }
                } else {
                    if(_skillDic[4].IsSkillAvailable()) {
                        TryCastSkill(4);
                    }
                }
            }
        }
        #endregion
    } 
} 
