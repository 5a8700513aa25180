namespace QuavaVan {
    /// <summary>
    /// A value type, so copies are independent; startTime is a 32-bit int.
    /// </summary>
    public struct PetMissionInfo {
        public short petId;
        public short missionId;
        public short slotIndex;
        public int startTime;
        public short state;
        public short rewardId;
        // The mission values PetExplorerGeneralLogic.UpdateDatas hands to each explorer: its
        // icon skill type, icon background type and number, gold ratio (scaled by 10000) and
        // fixed score.
        public int iIconSkillType;
        public int iIconBGType;
        public int iIconBGNumber;
        public int fGoldRatio;
        public int iFixScore;
    }
}
