/*
 * Carries a stack count on an NPC for a duration. OnUpdate and End do nothing, and the count is
 * exposed only through GetStacks.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPCPainKissBuff : BaseNPCBuff
    {
        public const int k_MaxStacks = 4;
        protected int m_Stacks;

        public NPCPainKissBuff(BaseNPC npc, int argValue, float duration) : base(duration, npc, 54)
        {
            // The count is clamped to k_MaxStacks: 6 becomes 4, while 3 stays 3.
            this.m_Stacks = ((argValue <= 4) ? argValue : k_MaxStacks);
        }

        #region implemented abstract members of BaseBuff

        protected override void OnUpdate()
        {
        }

        public override void End()
        {
        }

        #endregion

        public int GetStacks()
        {
            return this.m_Stacks;
        }
    }
}
