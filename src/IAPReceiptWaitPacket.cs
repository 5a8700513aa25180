namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 280 while it still checks a purchase receipt; it has no body
	/// that is read.
	/// </summary>
	public class IAPReceiptWaitPacket : BaseNormalPacket
	{
		public IAPReceiptWaitPacket() : base(280)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
