namespace QuavaVan
{
	/// <summary>
	/// Asks for the badge list; it has no body.
	/// </summary>
	public class GetBadgeListWritePacket : BaseNormalPacket
	{
		public GetBadgeListWritePacket() : base(146)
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
