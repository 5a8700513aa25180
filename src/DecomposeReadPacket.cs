/*
 * Parses an incoming packet into fields for callers to read. toRPacket reads a result code, an
 * equipment id, a material id, a coin count and an item count from the ReadStream, then up to
 * MAX_ITEM_COUNT pairs of item id and item count, and the getters hand them out afterwards. The
 * getters return defaults or null until toRPacket has run, and toSPacket throws because the packet
 * is only read.
 */
namespace QuavaVan
{
    public class DecomposeReadPacket : BaseNormalPacket
    {
        public const short MAX_ITEM_COUNT = 100;
        private short _retCode;
        private int _equipmentId;
        private short _materialId;
        private int _coinCount;
        private short _itemCount;
        private int[] _itemIds;
        private short[] _itemNums;

        public DecomposeReadPacket() : base(0x126)
        {
        }

        public override void toSPacket(WriteStream stream)
        {
            // Writing is refused, so this type can only be filled from a stream.
            throw new MoleExceptions.InvalidStateException();
        }

        public override void toRPacket(ReadStream stream)
        {
            // Each read consumes bytes in wire order, so reordering these lines shifts every later
            // value.
            _retCode = stream.ReadShort(_retCode);
            _equipmentId = stream.ReadInt(_equipmentId);
            _materialId = stream.ReadShort(_materialId);
            _coinCount = stream.ReadInt(_coinCount);
            _itemCount = stream.ReadShort(_itemCount);
            // Both arrays are sized by the raw count. A negative count makes the allocation throw,
            // and a count of 0 gives empty arrays with no item bytes read.
            _itemIds = new int[_itemCount];
            _itemNums = new short[_itemCount];
            // The literal 100 equals MAX_ITEM_COUNT. With _itemCount 120, only 100 pairs are read
            // and entries 100 to 119 stay 0.
            for (int i = 0; (i < 100) && (i < _itemCount); i++)
            {
                // Id and count alternate per item: id, count, id, count.
                _itemIds[i] = stream.ReadInt(_itemIds[i]);
                _itemNums[i] = stream.ReadShort(_itemNums[i]);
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

        public short GetMaterialId()
        {
            return _materialId;
        }

        public int GetCoinCount()
        {
            return _coinCount;
        }

        public short GetItemCount()
        {
            return _itemCount;
        }

        public int[] GetItemIds()
        {
            // Returns the field itself, so a caller's changes show in this packet.
            return _itemIds;
        }

        public short[] GetItemNums()
        {
            return _itemNums;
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
