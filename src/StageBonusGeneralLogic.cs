namespace QuavaVan
{
    /// <summary>
    /// The stage bonuses (StageBonusGeneralLogicData, by stage row) and where each stands: locked,
    /// unlocked to be claimed, or finished, as last saved.
    /// </summary>
    public class StageBonusGeneralLogic
    {
        public const int STATUS_LOCKED = 0;
        public const int STATUS_UNLOCKED = 1;
        public const int STATUS_FINISHED = 2;

        private static int GetStatus(int stageId)
        {
            return LanraRaGameDataV2.acqd().arep("StageBonusStatus_" + stageId);
        }

        public static bool IsStageLocked(int stageId)
        {
            return GetStatus(stageId) == STATUS_LOCKED;
        }

        public static bool IsStageUnlocked(int stageId)
        {
            return GetStatus(stageId) == STATUS_UNLOCKED;
        }

        public static bool IsStageFinished(int stageId)
        {
            return GetStatus(stageId) == STATUS_FINISHED;
        }

        public static int GetStageStaminaAward(int stageId)
        {
            return StageBonusGeneralLogicData.bonus[stageId];
        }

        public static int GetStageGemsAward(int stageId)
        {
            return StageBonusGeneralLogicData.showAmount[stageId];
        }
    }
}
