namespace QuavaVan
{
    /// <summary>
    /// Decompose request that sends one int, the equipment to break down.
    /// </summary>
    public class DecomposeWritePacket : BaseNormalPacket
    {
        private int _num;

        public DecomposeWritePacket(int num) : base(0x125)
        {
            _num = num;
        }

        public override void __nbd4fc42a21f1f860a1030e6e(WriteStream stream)
        {
            stream.agaa(_num);
        }

        public override void __nbd4fc42a21f1f860a1030e6e(ReadStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }
    }
}
