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
    }
}
