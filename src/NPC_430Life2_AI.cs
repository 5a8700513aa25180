/*
 * Gives the Life2 boss its own skill choice, and defines the rush skill that both AI classes use.
 * NPC_430Life2_AI keeps the update loop, lock timer and TryCastSkill of NPC_430Life1_AI, but swaps
 * in four skills. It lets skill 8 and then skill 7 go first without the frz test, and uses 215 and
 * 120 where the base uses 180 and 100. NPC_430_Rush picks a point near oiw's move target and
 * passes its rush speed to oiw.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class NPC_430Life2_AI : NPC_430Life1_AI
    {
        public NPC_430Life2_AI(BaseBoss controlBoss) : base(controlBoss) { }

        protected override void InitSkills()
        {
            // Durations are shorter than in the Life1 set, the rush speed is 1900 instead of 1400,
            // and skill 8 is added.
            skillMap = new Dictionary<int, BaseBossSkill>();
            skillMap.Add(4, new BaseBossSkill(oiv, 4, 4f, 1f, 1.328f));
            skillMap.Add(5, new NPC_430_Rush(oiv, 5, 8f, 8f, 2.22f, 1900));
            skillMap.Add(7, new BaseBossSkill(oiv, 7, 30f, 20f, 2.66f));
            skillMap.Add(8, new BaseBossSkill(oiv, 8, 20f, 30f, 6.66f));

            skillLockTimer = new SafeFloat(0f);
        }

        #region Manual Control for debug (View/ControlBoss)
        protected override void UpdateManualControl()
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
                // This map has no skill 6, so key 3 does nothing.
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
                manualDirection = new Vector3(num, LevelConstants.agxh*num2, num2);
            }
        }
        #endregion

        protected override void ChooseSkill()
        {
            if (GlobalVars.aum || !oiv.HasMoveTarget())
            {
                return;
            }
            var position = oiv.apiy().__nbd4fc42a21f1f860a1030e6e();
            var num = position.x - oiv.__nbd4fc42a21f1f860a1030e6e().x;
            var num2 = position.z - oiv.__nbd4fc42a21f1f860a1030e6e().z;
            var num3 = Mathf.Sqrt(num*num + num2*num2);
            var flag = false;
            // Skill 8 is checked before skill 7. flag is set even if TryCastSkill refuses, so
            // either ready skill keeps 5 and 4 from being tried this frame.
            if (skillMap[8].__ne77b9a9ae9e30b0dbdb6f510())
            {
                TryCastSkill(8);
                flag = true;
            }
            else if (skillMap[7].__ne77b9a9ae9e30b0dbdb6f510())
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

            // Same flow as the base method, with 215 and 120 in place of 180 and 100.
            if (((NPC_430Life2) oiv).apkn())
            {
                oiv.oir(215f);
            }
            else
            {
                oiv.oir(120f);
            }
        }
    }

        public class NPC_430_Rush : BaseBossSkill
        {
            private float rushSpeed = 1300f;
            public NPC_430_Rush(BaseBoss owner, int id, float weight, float cd, float duration, float rushSpeed)
                : base(owner, id, weight, cd, duration)
            {
                this.rushSpeed = rushSpeed;
            }

            /// <summary>
            /// Empty override that does not call the base method.
            /// </summary>
            public override void __nca358758f6d27e6cf4527293()
            {
            }

            public override void __nbd4fc42a21f1f860a1030e6e()
            {
                base.__nbd4fc42a21f1f860a1030e6e();
                if (oiw.HasMoveTarget())
                {
                    var vector = oiw.apiy().__nbd4fc42a21f1f860a1030e6e() - oiw.__nbd4fc42a21f1f860a1030e6e();
                    var position = oiw.apiy().__nbd4fc42a21f1f860a1030e6e();
                    // When the two are far apart on x, the aim lands 100 units short of the target
                    // on oiw's side. For example, oiw at x 0 and the target at x 500 give an aim x
                    // of 400.
                    if (Mathf.Abs(vector.x) > 200f)
                    {
                        position.x += vector.x > 0f ? -100 : 100;
                    }
                    else if (vector.magnitude < 200f)
                    {
                        position += vector.normalized*100f;
                    }
                    oiw.oir(position);
                }
                // Passed whether or not there is a move target.
                oiw.oir(rushSpeed);
            }
        }
}
