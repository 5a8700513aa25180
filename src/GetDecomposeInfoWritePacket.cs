/*
 * Outgoing packet holding one int from the constructor, written by toSPacket via agaa; reading it
 * through toRPacket throws InvalidStateException.
 */
namespace QuavaVan
{
    public class GetDecomposeInfoWritePacket : BaseNormalPacket
    {
        private int _num;

        public GetDecomposeInfoWritePacket(int num) : base(0x123)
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
