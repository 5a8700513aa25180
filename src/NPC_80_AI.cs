/*
 * Chooses which of the `NPC_80` boss's skills to use, using per-skill cooldown timers and one lock
 * timer. All timers count down each frame while at or above zero, and a timer below zero means
 * free. Number keys 9, 8 and 7 force fire, swirl and thunder. Otherwise `_NormalAction` tries
 * thunder, swirl, fire and claw in that order, picks the first whose cooldown and distance rules
 * pass, and then locks for 0.5s plus that skill's animation time.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC_80_AI : BaseBossAI
    {
        /// <summary>
        /// Lock time added after every skill, on top of the skill's animation length. It is also
        /// the delay before any first action.
        /// </summary>
        public const float MANUAL_DISABLE_SECS = 0.5f;

        private float mSkillFireRemain;
        private float mSkillSwirlRemain;
        private float mSkillThunderRemain;
        private float mSkillClawRemain;
        private float mManualRemain;

        public NPC_80_AI(BaseBoss theBoss) : base(theBoss)
        {
            // Fire is available as soon as the first 0.5s lock ends. The other skills wait their
            // full per-level cooldown.
            this.mSkillFireRemain = MANUAL_DISABLE_SECS;
            this.mSkillSwirlRemain = NPC_80_Data.GetSwirlCD(this.theBoss._GetLevel());
            this.mSkillThunderRemain = NPC_80_Data.GetThunderCD(this.theBoss._GetLevel());
            this.mSkillClawRemain = NPC_80_Data.GetClawCD(this.theBoss._GetLevel());
            this.mManualRemain = MANUAL_DISABLE_SECS;
        }

        /// <summary>
        /// Walks toward the enemy at speed 100, or holds position when there is none.
        /// </summary>
        protected override void _MovementTargetReset()
        {
            Vector3 position = (!this.theBoss._HasEnemyTarget()) ? this.theBoss.GetTransform().position : this.theBoss._Enemy().GetPosition();
            this.theBoss._SetCommandPos(position);
            this.theBoss._SetCommandSpeed(100f);
        }

        protected override void _AIUpdateAction()
        {
            if (this.mSkillFireRemain >= 0.0)
            {
                this.mSkillFireRemain -= Time.deltaTime;
            }
            if (this.mSkillSwirlRemain >= 0.0)
            {
                this.mSkillSwirlRemain -= Time.deltaTime;
            }
            if (this.mSkillThunderRemain >= 0.0)
            {
                this.mSkillThunderRemain -= Time.deltaTime;
            }
            if (this.mSkillClawRemain >= 0.0)
            {
                this.mSkillClawRemain -= Time.deltaTime;
            }
            if (this.mManualRemain >= 0.0)
            {
                this.mManualRemain -= Time.deltaTime;
            }
            this._ConditionKeyCheck();
            this._NormalAction();
        }

        /// <summary>
        /// Manual keys reset the cooldown and lock even if `DoShoot` did not start the skill. Only
        /// the first matching key counts per frame.
        /// </summary>
        private void _ConditionKeyCheck()
        {
            NPC_80 nPC = this.theBoss as NPC_80;
            if (Input.GetKey(KeyCode.Alpha9))
            {
                nPC.DoShoot1();
                mSkillFireRemain = NPC_80_Data.GetFireCD(this.theBoss._GetLevel());
                this.mManualRemain = MANUAL_DISABLE_SECS + 1.65f;
            }
            else if (Input.GetKey(KeyCode.Alpha8))
            {
                nPC.DoShoot2();
                mSkillSwirlRemain = NPC_80_Data.GetSwirlCD(this.theBoss._GetLevel());
                this.mManualRemain = MANUAL_DISABLE_SECS + 3.08f;
            }
            else if (Input.GetKey(KeyCode.Alpha7))
            {
                nPC.DoShoot3();
                mSkillThunderRemain = NPC_80_Data.GetThunderCD(this.theBoss._GetLevel());
                this.mManualRemain = MANUAL_DISABLE_SECS + 13.6f;
            }
        }

        /// <summary>
        /// Does nothing while the boss is being born, dying or dead, has no enemy, or is locked by
        /// the last skill.
        /// </summary>
        private void _NormalAction()
        {
            NPC_80 nPC = this.theBoss as NPC_80;
            if (nPC._IsBorning() || nPC._IsNPCDying() || nPC._IsNPCDead() || !nPC._HasEnemyTarget())
            {
                return;
            }
            if (this.mManualRemain >= 0.0)
            {
                return;
            }
            float num;
            float num2;
            float num3;
            IAttackeeV2 attackee = nPC._Enemy();

            if (mSkillThunderRemain < 0.0)
            {
                Vector3 target = attackee.GetPosition();
                num = target.x - nPC.GetTransform().position.x;
                num2 = target.z - nPC.GetTransform().position.z;
                num3 = Mathf.Sqrt(num * num + num2 * num2);
                // Thunder is used only when the target is farther than half the swirl radius. With
                // a radius of 160, that means beyond 80 units in the XZ plane.
                if (num3 > NPC_80.CONFIG_SWIRL_RADIUS / 2f)
                {
                    // 雷打过去
                    nPC.DoShoot3();
                    mSkillThunderRemain = NPC_80_Data.GetThunderCD(this.theBoss._GetLevel());
                    this.mManualRemain = MANUAL_DISABLE_SECS + 13.6f;
                    return;
                }
            }

            // 贴近，放环绕
            if (mSkillSwirlRemain < 0.0)
            {
                Vector3 target = attackee.GetPosition();
                num = target.x - nPC.GetTransform().position.x;
                num2 = target.z - nPC.GetTransform().position.z;
                num3 = Mathf.Sqrt(num * num + num2 * num2);
                // Dividing by 0.5 doubles the radius: with 160, the swirl needs the target within
                // 320 units.
                if (num3 < NPC_80.CONFIG_SWIRL_RADIUS / 0.5f)
                {
                    nPC.DoShoot2();
                    mSkillSwirlRemain = NPC_80_Data.GetSwirlCD(this.theBoss._GetLevel());
                    this.mManualRemain = MANUAL_DISABLE_SECS + 3.08f;
                    return;
                }
            }

            // 扔galaxy
            if (mSkillFireRemain < 0.0)
            {
                Vector3 target = attackee.GetPosition();
                num = target.x - nPC.GetTransform().position.x;
                // The z gap is scaled by 0.8, so the fire limit of 100 allows a raw z gap under
                // 125.
                var tmpz = (target.z - nPC.GetTransform().position.z) * 0.8f;
                if (Mathf.Abs(tmpz) < 100f)
                {
                    // Fire only when the target's x is on the side the boss faces. If the two x
                    // values are equal, neither branch passes.
                    if ((num < 0f && nPC._IsToTheLeft()) || (num > 0f && !nPC._IsToTheLeft()))
                    {
                        // 扔galaxy
                        nPC.DoShoot1();
                        mSkillFireRemain = NPC_80_Data.GetFireCD(this.theBoss._GetLevel());
                        this.mManualRemain = MANUAL_DISABLE_SECS + 1.65f;
                        return;
                    }
                }
            }

            // 贴身，接近CLAW
            if (mSkillClawRemain < 0.0)
            {
                Vector3 target = attackee.GetPosition();
                num = target.x - nPC.GetTransform().position.x;
                var tmpz = (target.z - nPC.GetTransform().position.z) * 0.8f;
                // Claw needs an x gap under 100 and a raw z gap under 62.5, since 50 divided by
                // 0.8 is 62.5. Unlike fire, an x gap of exactly zero counts as facing.
                if (Mathf.Abs(num) < 100f)
                {
                    if (Mathf.Abs(tmpz) < 50f)
                    {
                        if ((num <= 0f && nPC._IsToTheLeft()) || (num >= 0f && !nPC._IsToTheLeft()))
                        {
                            // 接近CLAW
                            nPC.DoShoot4();
                            mSkillClawRemain = NPC_80_Data.GetClawCD(this.theBoss._GetLevel());
                            this.mManualRemain = MANUAL_DISABLE_SECS + 1f;
                            return;
                        }
                    }
                }
            }
        }
    }
}
