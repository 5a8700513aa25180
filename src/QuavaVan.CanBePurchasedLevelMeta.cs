namespace QuavaVan
{
    /// <summary>
    /// Plain holder for purchase requirements. Its values are stored as given, without checks.
    /// </summary>
    public class CanBePurchasedLevelMeta
    {
        public int ReqType;
        public int ReqNum;
        public int ReqPreLevelId;
        public int ReqMachineNum;
        public int ReqPreBlackOrWhiteChIParam0;
        public int ReqPreBlackOrWhiteChIParam1;

        public CanBePurchasedLevelMeta(int reqType, int reqNum, int reqPreLevelId, int reqMachineNum, int reqPreBlackOrWhiteChIParam0, int reqPreBlackOrWhiteChIParam1)
        {
            this.ReqType = reqType;
            this.ReqNum = reqNum;
            this.ReqPreLevelId = reqPreLevelId;
            this.ReqMachineNum = reqMachineNum;
            this.ReqPreBlackOrWhiteChIParam0 = reqPreBlackOrWhiteChIParam0;
            this.ReqPreBlackOrWhiteChIParam1 = reqPreBlackOrWhiteChIParam1;
        }
    }
}
