/*
 * Defines a boss skill that is ready only while the boss's condition value is at least a set
 * minimum. Otherwise readiness is left to the base skill.
 */
namespace QuavaVan
{
    public class NPC_480_RobCost : BaseBossSkill
    {
        /// <summary>
        /// Minimum condition value on an `NPC_480` boss that this skill needs before it can be
        /// used.
        /// </summary>
        private int mMinConditionValueToUse;

        public NPC_480_RobCost(BaseBoss theBoss, int skillId, float cooldownTime, float cdOnFailToUse, float cdTimeOnUse, int minConditionValueToUse) : base(theBoss, skillId, cooldownTime, cdOnFailToUse, cdTimeOnUse)
        {
            this.mMinConditionValueToUse = minConditionValueToUse;
        }

        public int _GetMinConditionValueToUse()
        {
            return this.mMinConditionValueToUse;
        }

        /// <summary>
        /// Adds nothing to the base reset.
        /// </summary>
        public override void OnSkillReset()
        {
            base.OnSkillReset();
        }

        /// <summary>
        /// Casts the boss to `NPC_480`, so this skill must only be attached to that boss type. For
        /// example, with a minimum of 5, a condition value of 4 returns false before the base
        /// cooldown is checked.
        /// </summary>
        public override bool _IsReady()
        {
            if ((this.theBoss as NPC_480).GetConditionValue() < this.mMinConditionValueToUse)
            {
                return false;
            }
            return base._IsReady();
        }
    }
}
