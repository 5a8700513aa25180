/*
 * Runs a boss's skill choice from a map of skills keyed by id. Each update advances every skill,
 * counts down a shared lock timer, reads debug keys, then picks a skill from its offset to oiv's
 * move target and casts it through TryCastSkill. The lock timer gates every cast made through
 * TryCastSkill: it refuses while the timer is zero or more, and adds the skill's GetCD() when a
 * cast goes through. When GlobalVars.aum is set, stick input replaces automatic choice, and the
 * boss aims 500 units along the stick direction.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class NPC_430Life1_AI : BaseBossAI
    {
        protected Dictionary<int, BaseBossSkill> skillMap;      // <int : Skill ID, BaseBossSkill>
        protected SafeFloat skillLockTimer;
        protected Vector3 manualDirection;                      // for manual control

        public NPC_430Life1_AI(BaseBoss controlBoss) : base(controlBoss)
        {
            // InitSkills is virtual, so a subclass override runs here, before the subclass
            // constructor body.
            InitSkills();
        }

        protected virtual void InitSkills()
        {
            skillMap = new Dictionary<int, BaseBossSkill>();
            // Arguments follow NPC_430_Rush's constructor order of owner, id, weight, cd and
            // duration. No skill 6 or 8 is added, so debug keys 3 and 5 do nothing here.
            skillMap.Add(4, new BaseBossSkill(oiv, 4, 4f, 1f, 1.66f));
            skillMap.Add(5, new NPC_430_Rush(oiv, 5, 8f, 8f, 2.6f, 1400));
            skillMap.Add(7, new BaseBossSkill(oiv, 7, 30f, 20f, 3.33f));
            skillMap.Add(9, new BaseBossSkill(oiv, 9, 99999f, 0f, 99999f));

            skillLockTimer = new SafeFloat(0f);
        }

        protected override void __nca358758f6d27e6cf4527293()
        {
            foreach (BaseBossSkill value in skillMap.Values)
            {
                value.apju();
            }

            if (skillLockTimer.value >= 0)
            {
                // Decrements only while the timer is not negative, so it comes to rest just below
                // zero. For example, 0.01 with a 0.016 frame ends at -0.006, and the next cast
                // adds its GetCD() onto that.
                skillLockTimer.value -= Time.deltaTime;
            }

            UpdateManualControl();
            ChooseSkill();
            UpdateDebugText();
        }

        #region Manual Control for debug (View/ControlBoss)
        private void UpdateDebugText()
        {
            if (!GlobalVars.aul)
            {
                return;
            }

            var text = "";

            var x7 = Input.GetAxisRaw("ZP2_Horizontal");
            text = x7.ToString("F2") + "/" + Input.GetAxisRaw("ZP2_Vertical").ToString("F2");
            MonoGizmoManager.GetInstance().SetCommonText(text);
        }

        protected virtual void UpdateManualControl()
        {
            if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1))
            {
                TryCastSkill(4);
            }
            else if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2))
            {
                TryCastSkill(5);
            }
            else if (Input.GetKey(KeyCode.Alpha3) || Input.GetKey(KeyCode.Keypad3))
            {
                TryCastSkill(6);
            }
            else if (Input.GetKey(KeyCode.Alpha4) || Input.GetKey(KeyCode.Keypad4))
            {
                TryCastSkill(7);
            }
            else if (Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5))
            {
                TryCastSkill(8);
            }
            
            if (GlobalVars.aum)
            {
                var num = Input.GetAxisRaw("ZP2_Horizontal");
                var num2 = Input.GetAxisRaw("ZP2_Vertical");
                // The y part is the vertical value scaled by LevelConstants.agxh. A centred stick
                // gives a zero vector, whose normalized form is zero, so the aim point then stays
                // on oiv.
                manualDirection = new Vector3(num, LevelConstants.agxh*num2, num2);
            }
        }
        #endregion

        protected virtual void ChooseSkill()
        {
            if (GlobalVars.aum || !oiv.HasMoveTarget())
            {
                return;
            }
            var position = oiv.apiy().__nbd4fc42a21f1f860a1030e6e();
            // num and num2 are signed x and z offsets to the target, not absolute values. The "<
            // 200" and "< 50" tests therefore compare their absolute values.
            var num = position.x - oiv.__nbd4fc42a21f1f860a1030e6e().x;
            var num2 = position.z - oiv.__nbd4fc42a21f1f860a1030e6e().z;
            var num3 = Mathf.Sqrt(num*num + num2*num2);
            var flag = false;
            // Skill 7 goes first. flag is set even when TryCastSkill refuses, so a ready skill 7
            // that passes the frz test blocks skills 5 and 4 this frame.
            if (skillMap[7].__ne77b9a9ae9e30b0dbdb6f510() && oiv.__ne049042885f55a69bb497828() < NPC_430_L1_Data.frz)
            {
                TryCastSkill(7);
                flag = true;
            }
            if (!flag)
            {
                if (num3 > 200f)
                {
                    if (skillMap[5].__ne77b9a9ae9e30b0dbdb6f510())
                    {
                        TryCastSkill(5);
                        return;
                    }
                }
                // Also reached at distances over 200 when skill 5 is not ready: dx 199 and dz 49
                // give a distance of about 205, yet they still pass this test.
                if (Mathf.Abs(num) < 200f && Mathf.Abs(num2) < 50f)
                {
                    if (skillMap[4].__ne77b9a9ae9e30b0dbdb6f510())
                    {
                        TryCastSkill(4);
                    }
                }
            }
        }

        protected override void __ne77b9a9ae9e30b0dbdb6f510()
        {
            Vector3 position;
            if (GlobalVars.aum)
            {
                position = oiv.__nbd4fc42a21f1f860a1030e6e() + 500f*manualDirection.normalized;
            }
            else
            {
                position = !oiv.HasMoveTarget()
                               ? oiv.__nbd4fc42a21f1f860a1030e6e()
                               : oiv.apiy().__nbd4fc42a21f1f860a1030e6e();
            }
            oiv.oir(position);
            if (((NPC_430Life1) oiv).apkn())
            {
                oiv.oir(180f);
                return;
            }
            oiv.oir(100f);
        }

        protected void TryCastSkill(int skillId)
        {
            if (skillLockTimer.value >= 0f)
            {
                return;
            }

            if (skillMap.ContainsKey(skillId))
            {
                if (oiv.__nfc0cd1c95f1e3e68be2e3669())
                {
                    // The lock grows by the skill's GetCD() value. It is added only when the check
                    // on oiv passes, so a refused cast costs no lock time.
                    skillLockTimer.value += skillMap[skillId].GetCD();
                    oiv.__n22b41171273d13ac2bdb0b96(skillMap[skillId]);
                }
            }
        }

        public void piv()
        {
            // Overwrites the lock with skill 9's GetCD() instead of adding to it, and casts
            // without the lock test or the oiv check that TryCastSkill makes. Neither ChooseSkill
            // nor the debug keys pick skill 9.
            skillLockTimer.value = skillMap[9].GetCD();
            oiv.__n22b41171273d13ac2bdb0b96(skillMap[9]);
        }
    }
}
