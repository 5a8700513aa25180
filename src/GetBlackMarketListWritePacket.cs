namespace QuavaVan
{
	/// <summary>
	/// Asks for the black market list, free of charge or not.
	/// </summary>
	public class GetBlackMarketListWritePacket : BaseNormalPacket
	{
		private bool isFree;

		public GetBlackMarketListWritePacket(bool isFree) : base(295)
		{
			this.isFree = isFree;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte((byte)(this.isFree ? 1 : 0));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
