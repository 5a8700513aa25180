/*
 * Chooses and gates the Fox0 boss's skills. The constructor fills a dictionary of six skills,
 * keyed 4 to 9, with cooldowns and priorities for the current level. On each update,
 * UpdateSkillsCD ticks those cooldowns and a shared post-cast wait, then tries skills from held
 * keys and from AutoAttack. Every cast goes through TryCast. TryCast needs the shared wait to be
 * negative and the skill to report isOK; it then adds that skill's waiting time and hands the
 * skill to the boss's TryCastSkill.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_370_Fox0_AI : BaseBossAI
    {
        /// <summary>
        /// AutoAttack's range split uses the literal 300, which equals this value.
        /// </summary>
        public const float NpcForward = 300f;
        private Dictionary<int, BaseBossSkill> _allSkills;
        private SafeFloat myWatingTimeBeforeCastSkill;

        public NPC_370_Fox0_AI(BaseBoss npc) : base(npc)
        {
            int level = MonoBasicLevel.levelManager.GetMonsterLevel();
            this._allSkills = new Dictionary<int, BaseBossSkill>();
            this._allSkills.Add(4, new NPC_370_Fox_Claw(npc, 4, NPC_370_Fox0_Data.GetAttackCD1(level), NPC_370_Fox0_Data.GetAttackCDPriority1(level), 1.2f));
            this._allSkills.Add(5, new NPC_370_Fox_Claw(npc, 5, NPC_370_Fox0_Data.GetAttackCD2(level), NPC_370_Fox0_Data.GetAttackCDPriority2(level), 1.2f));
            this._allSkills.Add(6, new NPC_370_Fox_Stone(npc, 6, NPC_370_Fox0_Data.GetAttackCD3(level), NPC_370_Fox0_Data.GetAttackCDPriority3(level), 3f));
            this._allSkills.Add(7, new NPC_370_Fox_FireShock(npc, 7, NPC_370_Fox0_Data.GetAttackCD4(level), NPC_370_Fox0_Data.GetAttackCDPriority4(level), 2.5f));
            this._allSkills.Add(8, new NPC_370_Fox_FireBall(npc, 8, NPC_370_Fox0_Data.GetAttackCD5(level), NPC_370_Fox0_Data.GetAttackCDPriority5(level), 1.4f));
            this._allSkills.Add(9, new NPC_370_Fox_Flame(npc, 9, NPC_370_Fox0_Data.GetAttackCD6(level), NPC_370_Fox0_Data.GetAttackCDPriority6(level), 6.6f));
            // Starting at 0 blocks casting until the first update drives the wait negative.
            this.myWatingTimeBeforeCastSkill = new SafeFloat(0f);
        }

        protected override void UpdateSkillsCD()
        {
            foreach (BaseBossSkill skill in this._allSkills.Values)
            {
                skill.updateCDsClientOnly();
            }
            // The wait stops decreasing once it goes negative, so it stays just below zero between
            // casts.
            if (this.myWatingTimeBeforeCastSkill.value >= 0f)
            {
                this.myWatingTimeBeforeCastSkill.value -= Time.deltaTime;
            }
            this.CheckKeyboard();
            this.AutoAttack();
            this.AutoFireBall();
        }

        private void CheckKeyboard()
        {
            // Only the first held key in this order is tried on each update. Number-row keys 4, 5,
            // 3, 2, 1 and 6 map to skills 4, 5, 7, 6, 8 and 9.
            if (Input.GetKey(KeyCode.Keypad4) || Input.GetKey(KeyCode.Alpha4))
            {
                this.TryCast(4);
            }
            else if (Input.GetKey(KeyCode.Keypad5) || Input.GetKey(KeyCode.Alpha5))
            {
                this.TryCast(5);
            }
            else if (Input.GetKey(KeyCode.Keypad7) || Input.GetKey(KeyCode.Alpha3))
            {
                this.TryCast(7);
            }
            else if (Input.GetKey(KeyCode.Keypad8) || Input.GetKey(KeyCode.Alpha2))
            {
                this.TryCast(6);
            }
            else if (Input.GetKey(KeyCode.Keypad9) || Input.GetKey(KeyCode.Alpha1))
            {
                this.TryCast(8);
            }
            else if (Input.GetKey(KeyCode.Keypad6) || Input.GetKey(KeyCode.Alpha6))
            {
                this.TryCast(9);
            }
        }

        protected void TryCast(int skillID)
        {
            // Example: a wait of -0.01 and a skill wait of 1.2 give 1.19, so no skill can start
            // for about 1.19 s. IDs missing from the dictionary are ignored.
            if (this.myWatingTimeBeforeCastSkill.value >= 0f)
            {
                return;
            }
            if (this._allSkills.ContainsKey(skillID))
            {
                if (this._allSkills[skillID].isOK())
                {
                    this.myWatingTimeBeforeCastSkill.value += this._allSkills[skillID].getMyWatingTimeAfterReleaseSkill();
                    this._npc.TryCastSkill(this._allSkills[skillID]);
                }
            }
        }

        private void AutoAttack()
        {
            if (GlobalVars.PAUSE_ALL_BOSS)
            {
                return;
            }
            if (!this._npc.playerIsInBigSkillRange())
            {
                return;
            }
            Vector3 vector = this._npc.GetNpcTarget().GetColliderCenter();
            float deltaX = vector.x - this._npc.GetColliderCenter().x;
            float absoluteX = Mathf.Abs(deltaX);
            bool castSkillThisTurn = false;
            // Skills 6 and 9 take priority whenever they are ready. The flag is set as soon as
            // isOK passes, even if the shared wait then stops TryCast, so the distance-based
            // choice is skipped on that update.
            if (this._allSkills[6].isOK())
            {
                this.TryCast(6);
                castSkillThisTurn = true;
            }
            else if (this._allSkills[9].isOK())
            {
                this.TryCast(9);
                castSkillThisTurn = true;
            }
            if (!castSkillThisTurn)
            {
                // Example: a target x of 1000 and a boss x of 600 give 400, which is over 300, so
                // skill 7 and then skill 8 are tried. Within 300, a target with a greater z gets
                // skill 5; otherwise skill 4 is tried.
                if (absoluteX > 300f)
                {
                    if (this._allSkills[7].isOK())
                    {
                        this.TryCast(7);
                    }
                    else if (this._allSkills[8].isOK())
                    {
                        this.TryCast(8);
                    }
                }
                else if (vector.z > this._npc.GetColliderCenter().z)
                {
                    if (this._allSkills[5].isOK())
                    {
                        this.TryCast(5);
                    }
                }
                else if (this._allSkills[4].isOK())
                {
                    this.TryCast(4);
                }
            }
        }

        private void AutoFireBall()
        {
        }

        protected override void CastSkillOnDeath()
        {
            // An ID absent from the dictionary throws KeyNotFoundException, and GetSkill does the
            // same.
            this._allSkills[this._npc.GetDeathSkillID()].castSkillOnDeathClientOnly();
        }
        public BaseBossSkill GetSkill(int id)
        {
            return this._allSkills[id];
        }
    }
}
