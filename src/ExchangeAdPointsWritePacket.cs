namespace QuavaVan
{
	/// <summary>
	/// Exchanges the ad points gathered; it has no body.
	/// </summary>
	public class ExchangeAdPointsWritePacket : BaseNormalPacket
	{
		public ExchangeAdPointsWritePacket() : base(87)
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
