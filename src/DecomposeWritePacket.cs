/*
 * Outgoing packet carrying one int, the value given to the constructor, which toSPacket writes
 * through agaa; toRPacket throws because the packet is never read.
 */
namespace QuavaVan
{
    public class DecomposeWritePacket : BaseNormalPacket
    {
        private int _num;

        public DecomposeWritePacket(int num) : base(0x125)
        {
            _num = num;
        }

        public override void toSPacket(WriteStream stream)
        {
            stream.agaa(_num);
        }

        public override void toRPacket(ReadStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }
    }
}
