using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// One challenge level's requirements in the inside world config table: the difficulty it
    /// needs, the stage, elite and boss targets, the skill count coefficient and the score targets
    /// by rank.
    /// </summary>
    public class InsideWorldLevelReqData
    {
        public int KReqLevelDifficulty;
        public int KReqStageValue;
        public int KReqEliteValue;
        public int KReqBossValue;
        public SafeFloat KStageSkillCntReqValue;
        public List<int> KRankTarget;
        public List<int> KStageRankTarget;
    }
}
