namespace QuavaVan
{
	/// <summary>
	/// Asks for the goods of one store.
	/// </summary>
	public class FetchStoreInfoWritePacket : BaseNormalPacket
	{
		private StoreType type;

		public FetchStoreInfoWritePacket(StoreType type) : base(219)
		{
			this.type = type;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte((byte)this.type);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
