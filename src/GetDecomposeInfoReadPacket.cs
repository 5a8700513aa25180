/*
 * Parses an incoming packet holding a result code, an equipment id, a coin count and a list of
 * reward items. toRPacket reads them in that order, building each reward through
 * RewardItem.FromStream, and the getters expose them. toSPacket throws since the packet is only
 * read.
 */
namespace QuavaVan
{
    using System.Collections.Generic;

    public class GetDecomposeInfoReadPacket : BaseNormalPacket
    {
        public const short MAX_REWARD_COUNT = 10;
        private short _retCode;
        private int _equipmentId;
        private int _coinCount;
        private byte _rewardCount;
        private List<RewardItem> _rewards;

        public GetDecomposeInfoReadPacket() : base(0x124)
        {
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public override void toRPacket(ReadStream stream)
        {
            _retCode = stream.ReadShort(_retCode);
            _equipmentId = stream.ReadInt(_equipmentId);
            _coinCount = stream.ReadInt(_coinCount);
            // The count is a byte, so 0 to 255, but the loop below stops at 10, matching
            // MAX_REWARD_COUNT. With a count of 12, the list holds 10 rewards while GetRewardCount
            // still returns 12.
            _rewardCount = stream.afzq(_rewardCount);
            // A new list is made on each parse, so a second toRPacket call does not keep the
            // rewards from the first.
            _rewards = new List<RewardItem>();
            for (int i = 0; ((i < 10) && (i < _rewardCount)); i++)
            {
                _rewards.Add(RewardItem.FromStream(stream));
            }
        }

        public short GetRetCode()
        {
            return _retCode;
        }

        public int GetEquipmentId()
        {
            return _equipmentId;
        }

        public int GetCoinCount()
        {
            return _coinCount;
        }

        public byte GetRewardCount()
        {
            return _rewardCount;
        }

        public List<RewardItem> GetRewards()
        {
            return _rewards;
        }

        public enum RetStats
        {
            Success = 1,
            Failed = 2,
            InvalidEquipment = 3,
            OtherError = 4
        }
    }
}
