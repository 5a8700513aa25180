namespace QuavaVan
{
	/// <summary>
	/// Asks for the store's product ids; it has no body.
	/// </summary>
	public class GetStoreProductIDListWritePacket : BaseNormalPacket
	{
		public GetStoreProductIDListWritePacket() : base(308)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
