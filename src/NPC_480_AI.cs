/*
 * Drives a boss that has five skills (ids 4 to 8), from nearby-target rules or from number keys.
 * Each frame `_AIUpdateAction` ticks every skill and counts down two shared cooldowns, then reads
 * input and chooses a skill. `_UseSkill` is the only gate for casting a skill. It checks both
 * cooldowns and the skill's own readiness, then recharges the cooldowns. The blade skills 4 to 6
 * use the second cooldown and a guard tier chosen from the boss's condition percent. `OnBreakOver`
 * applies the same cooldown rules when an armor break ends and the skill is ready again.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC_480_AI : BaseBossAI
    {
        /// <summary>
        /// Cooldowns in seconds for blade skills 4 to 6, picked by condition percent: above 0.6
        /// uses 6, from 0.3 up to 0.6 uses 7, and 0.3 or below uses 8.
        /// </summary>
        protected const float SKILL_SELF_CD_DEF_VAL = 6f;
        protected const float SKILL_SELF_CD_GUARD_VAL = 7f;
        protected const float SKILL_SELF_CD_DASH_VAL = 8f;

        /// <summary>
        /// Skills keyed by skill id. `_NormalMovementAndAction_Boss` indexes ids 4 to 8 directly,
        /// so all five must stay registered.
        /// </summary>
        protected System.Collections.Generic.Dictionary<int, BaseBossSkill> mDictSkills;

        /// <summary>
        /// Shared cooldown for every skill. Any cast is refused while this is above zero.
        /// </summary>
        protected SafeFloat mSkillCDSelf;
        /// <summary>
        /// Extra cooldown for blade skills 4 to 6 only. It is set, not added to, on each blade
        /// cast.
        /// </summary>
        protected SafeFloat mSkillCDSelfEx;

        /// <summary>
        /// Manual movement direction, built from the second player's axes when
        /// `ENABLE_P2_CAM_CONTROL` is on. `_MovementTargetReset` uses only its normalized
        /// direction.
        /// </summary>
        protected Vector3 mManualManeuverTarget;

        public NPC_480_AI(BaseBoss theBoss) : base(theBoss)
        {
            this._AIPreProcess();
        }

        protected virtual void _AIPreProcess()
        {
            mDictSkills = new System.Collections.Generic.Dictionary<int, BaseBossSkill>();
            // Ids 4 to 6 are blade skills and 7 to 8 are condition-costing skills. For
            // `NPC_480_RobCost` the arguments are cooldown, cooldown after a failed use, time on
            // use, and the minimum condition value, for example 8s, 15s, 2.8s and 5 for skill 7.
            mDictSkills.Add(4, new NPC_470_Blade(theBoss, 4, 3.5f, 2f, 2.3f));
            mDictSkills.Add(5, new NPC_470_Blade(theBoss, 5, 6f, 2f, 2.3f));
            mDictSkills.Add(6, new NPC_470_Blade(theBoss, 6, 6f, 2f, 2.3f));
            mDictSkills.Add(7, new NPC_480_RobCost(theBoss, 7, 8f, 15f, 2.8f, 5));
            mDictSkills.Add(8, new NPC_480_RobCost(theBoss, 8, 11f, 20f, 3.65f, 5));

            // Initial delays: no skill can start during the first 1s, and no blade skill during
            // the first 2s.
            mSkillCDSelf = new SafeFloat(1f);
            mSkillCDSelfEx = new SafeFloat(2f);
        }

        /// <summary>
        /// Per-frame entry point. Skills and cooldowns tick before any new cast is considered, so a
        /// cooldown that runs out this frame can be used in the same frame.
        /// </summary>
        protected override void _AIUpdateAction()
        {
            foreach (BaseBossSkill skill in mDictSkills.Values)
            {
                skill.UpdateSkill();
            }
            // Both timers count down only while positive, so each stops at or just below zero.
            // Zero or below means free.
            if (mSkillCDSelf.value > 0f)
            {
                mSkillCDSelf.value -= Time.deltaTime;
            }
            if (mSkillCDSelfEx.value > 0f)
            {
                mSkillCDSelfEx.value -= Time.deltaTime;
            }
            this._ConditionKeyCheck();
            this._NormalMovementAndAction_Boss();
            this._DebugInfoCheck();
        }

        /// <summary>
        /// Shown only when `ENABLE_CHEAT_FREECAM` is set. It prints the condition value with no
        /// decimals and the condition percent with two, for example "37/0.62".
        /// </summary>
        private void _DebugInfoCheck()
        {
            if (!GlobalVars.ENABLE_CHEAT_FREECAM)
            {
                return;
            }
            string text = string.Empty;
            NPC_480 npc_ = this.theBoss as NPC_480;
            text = text + npc_.GetConditionValue().ToString("F0") + "/" + npc_.GetConditionPercent().ToString("F2") + "\n";
            MonoGizmoManager.GetInstance().SetCommonText(text);
        }

        /// <summary>
        /// Held number keys 1 to 5, on the top row or the keypad, map to skills 4 to 8. Only the
        /// first matching key counts in a frame. Holding a key retries every frame, but `_UseSkill`
        /// turns the retries away while cooldowns run.
        /// </summary>
        protected virtual void _ConditionKeyCheck()
        {
            if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1))
            {
                this._UseSkill(4);
            }
            else if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2))
            {
                this._UseSkill(5);
            }
            else if (Input.GetKey(KeyCode.Alpha3) || Input.GetKey(KeyCode.Keypad3))
            {
                this._UseSkill(6);
            }
            else if (Input.GetKey(KeyCode.Alpha4) || Input.GetKey(KeyCode.Keypad4))
            {
                this._UseSkill(7);
            }
            else if (Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5))
            {
                this._UseSkill(8);
            }

            if (GlobalVars.ENABLE_P2_CAM_CONTROL)
            {
                float num = Input.GetAxisRaw("ZP2_Horizontal");
                float num2 = Input.GetAxisRaw("ZP2_Vertical");
                // Stores the raw horizontal and vertical axes as a direction. A zero input gives a
                // zero vector, so the movement target stays at the boss.
                this.mManualManeuverTarget = new Vector3(num, LevelConstants.CAMERA_NEAR_CLIP_DISTANCE_DEFAULT * num2, num2);
            }
        }

        /// <summary>
        /// Automatic skill choice. It is skipped when the second player steers or when there is no
        /// enemy. Distances are measured in the XZ plane.
        /// </summary>
        protected virtual void _NormalMovementAndAction_Boss()
        {
            if (GlobalVars.ENABLE_P2_CAM_CONTROL)
            {
                return;
            }
            if (!this.theBoss._HasEnemyTarget())
            {
                return;
            }
            Vector3 vector = this.theBoss._Enemy().GetPosition();
            float num = vector.x - this.theBoss.GetTransform().position.x;
            float num2 = vector.z - this.theBoss.GetTransform().position.z;
            float num3 = Mathf.Sqrt(num * num + num2 * num2);
            bool flag = false;
            // Priority order: skill 8 when the target is within 250 units and condition is under
            // 0.4, otherwise skill 7 under 0.6. For example, at condition 0.5 with skill 7 ready,
            // skill 7 is tried.
            if (num3 < 250f && this.theBoss._ConditionPercent() < 0.4f && this.mDictSkills[8]._IsReady())
            {
                this._UseSkill(8);
                // The flag is set even if `_UseSkill` refused the cast. In that case no blade
                // skill is tried this frame.
                flag = true;
            }
            else if (this.theBoss._ConditionPercent() < 0.6f && this.mDictSkills[7]._IsReady())
            {
                this._UseSkill(7);
                flag = true;
            }
            if (!flag)
            {
                System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
                // Skill 4 joins the pool only when the target is within 300 units on x and 150 on
                // z. Skills 5 and 6 join whenever they are ready.
                if (this.mDictSkills[4]._IsReady() && Mathf.Abs(num) < 300f)
                {
                    if (Mathf.Abs(num2) < 150f)
                    {
                        list.Add(4);
                    }
                }
                if (this.mDictSkills[5]._IsReady())
                {
                    list.Add(5);
                }
                if (this.mDictSkills[6]._IsReady())
                {
                    list.Add(6);
                }
                if (list.Count > 0)
                {
                    // `Random.Range` with int bounds excludes the upper bound, so each candidate
                    // in the pool is equally likely.
                    this._UseSkill(list[UnityEngine.Random.Range(0, list.Count)]);
                }
            }
        }

        protected bool _UseSkill(int skillId)
        {
            // The shared cooldown and the skill's own readiness are checked first. For the blade
            // ids the extra cooldown is checked next.
            if (this.mSkillCDSelf.value > 0f || !mDictSkills[skillId]._IsReady())
            {
                return false;
            }
            bool flag = false;
            int num = skillId;
            switch (num)
            {
                case 4:
                case 5:
                case 6:
                flag = true;
                break;
            }
            if (flag && this.mSkillCDSelfEx.value > 0f)
            {
                return false;
            }
            // The cast happens only if the boss accepts it through `_ArmorBreakUseSkill`. If it
            // declines, the method returns false and no cooldown is charged.
            if (this.mDictSkills.ContainsKey(skillId) && this.theBoss._ArmorBreakUseSkill())
            {
                // Adds the skill's cooldown on top of a value that is at or slightly below zero,
                // so any leftover negative time shortens the wait.
                this.mSkillCDSelf.value += mDictSkills[skillId]._GetSelfCDTime();
                this.theBoss._ArmorBreakUseSkillAdditive(mDictSkills[skillId]);
                if (flag)
                {
                    int guardType = 0;
                    this.mSkillCDSelfEx.value = SKILL_SELF_CD_DEF_VAL;
                    // Picks the guard tier from the condition percent. For example, 0.25 gives
                    // type 2 with an 8s extra cooldown, 0.45 gives type 1 with 7s, and 0.8 gives
                    // type 0 with 6s.
                    if (theBoss._ConditionPercent() <= 0.3f)
                    {
                        guardType = 2;
                        this.mSkillCDSelfEx.value = SKILL_SELF_CD_DASH_VAL;
                    }
                    else if (theBoss._ConditionPercent() <= 0.6f)
                    {
                        guardType = 1;
                        this.mSkillCDSelfEx.value = SKILL_SELF_CD_GUARD_VAL;
                    }

                    (theBoss as NPC_480).propGuardType(guardType);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when an armor break ends for a skill. Unknown ids are ignored.
        /// </summary>
        public void OnBreakOver(int skillID)
        {
            if (this.mDictSkills.ContainsKey(skillID))
            {
                this.mDictSkills[skillID]._OnArmorBreakOver();
                // Cooldowns are recharged only if the skill is ready after its break-over hook.
                // The shared cooldown is set outright rather than added to. The blade extra
                // cooldown uses the same tiers as `_UseSkill`, but no guard type is sent here.
                if (this.mDictSkills[skillID]._IsReady())
                {
                    this.theBoss._ArmorBreakLeaveStage();
                    this.mSkillCDSelf.value = this.mDictSkills[skillID]._GetSelfCDTime();
                    switch (skillID)
                    {
                        case 4:
                        case 5:
                        case 6:
                        this.mSkillCDSelfEx.value = SKILL_SELF_CD_DEF_VAL;
                        if (theBoss._ConditionPercent() <= 0.3f)
                        {
                            this.mSkillCDSelfEx.value = SKILL_SELF_CD_DASH_VAL;
                        }
                        else if (theBoss._ConditionPercent() <= 0.6f)
                        {
                            this.mSkillCDSelfEx.value = SKILL_SELF_CD_GUARD_VAL;
                        }
                        break;
                    }
                    this.theBoss._ArmorBreakUseSkillAdditive(this.mDictSkills[skillID]);
                }
            }
        }
        /// <summary>
        /// Sets where the boss moves, at speed 120. With manual control it goes 500 units along the
        /// input direction, otherwise toward the enemy. With neither, it holds its own position.
        /// </summary>
        protected override void _MovementTargetReset()
        {
            Vector3 vector;
            if (GlobalVars.ENABLE_P2_CAM_CONTROL)
            {
                vector = this.theBoss.GetTransform().position + 500 * this.mManualManeuverTarget.normalized;
            }
            else if (this.theBoss._HasEnemyTarget())
            {
                vector = this.theBoss._Enemy().GetPosition();
            }
            else
            {
                vector = this.theBoss.GetTransform().position;
            }
            this.theBoss._SetCommandPos(vector);
            this.theBoss._SetCommandSpeed(120f);
        }
    }
}
