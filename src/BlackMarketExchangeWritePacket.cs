namespace QuavaVan
{
	/// <summary>
	/// Exchanges the item at one index of the black market.
	/// </summary>
	public class BlackMarketExchangeWritePacket : BaseNormalPacket
	{
		private int index;

		public BlackMarketExchangeWritePacket(int index) : base(297)
		{
			this.index = index;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.index);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
