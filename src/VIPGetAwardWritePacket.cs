namespace QuavaVan
{
	/// <summary>
	/// Takes the award of one VIP level.
	/// </summary>
	public class VIPGetAwardWritePacket : BaseNormalPacket
	{
		private byte vipLevel;

		public VIPGetAwardWritePacket(byte vipLevel) : base(314)
		{
			this.vipLevel = vipLevel;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.vipLevel);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
