namespace QuavaVan
{
	/// <summary>
	/// The reply to taking a VIP level's award (VIPGetAwardWritePacket, the same command): the
	/// result (0 when taken) and the VIP level.
	/// </summary>
	public class VIPGetAwardReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private byte vipLevel;

		public VIPGetAwardReadPacket() : base(314)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.vipLevel = stream.ReadByte(this.vipLevel);
		}

		public byte GetRetCode()
		{
			return this.retCode;
		}

		public byte GetVIPLevel()
		{
			return this.vipLevel;
		}
	}
}
