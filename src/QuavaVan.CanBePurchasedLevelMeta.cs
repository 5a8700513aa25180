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

        // A level the player may buy, as the purchase list packet gives it: the entity's id, the
        // map point it is entered from, its hard coin price (zez), its soft coin price (zey) and
        // the VIP level it needs (zfa). A price of 0 means it cannot be paid that way.
        public int entityId;
        public int enterPoint;
        public int zez;
        public int zey;
        public int zfa;

        public CanBePurchasedLevelMeta(int entityId, int enterPoint, int hardCoinPrice, int softCoinPrice, int vipLevel)
        {
            this.entityId = entityId;
            this.enterPoint = enterPoint;
            this.zez = hardCoinPrice;
            this.zey = softCoinPrice;
            this.zfa = vipLevel;
        }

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
