namespace QuavaVan
{
	/// <summary>
	/// Exchanges the item at one index of the BH store.
	/// </summary>
	public class BHStoreExchangeWritePacket : BaseNormalPacket
	{
		private int index;

		public BHStoreExchangeWritePacket(int index) : base(299)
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
