using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// NPC_420's AI: its skills by id, the snipe state, and the stones of its big shot, one for
    /// each spawn spot (left, right, top, bottom).
    /// </summary>
    public class NPC_420_AI : BaseBossAI
    {
        public static readonly List<int> StoneIds = new List<int> { 0, 1, 2, 3 };

        private const int SnipeSkill = 3;

        private int currentSkill = -1;

        public NPC_420_AI(BaseBoss boss)
            : base(boss)
        {
        }

        public bool IsInSnipe() => currentSkill == SnipeSkill && m_BaseBoss.GetBossState() == 2;

        /// <summary>Starts the skill unless it is running already; true when it failed to start.</summary>
        public bool TryUseSkill(int skillId)
        {
            if (currentSkill == skillId && m_BaseBoss.GetBossState() == 2)
                return true;
            currentSkill = skillId;
            return false;
        }

        /// <summary>The AI keeps no spot blocked, so every stone is placed.</summary>
        public bool IsNearSpawnPos(int stoneId) => false;
    }
}
