namespace QuavaVan
{
	/// <summary>
	/// Asks for the faction rank lists; it has no body.
	/// </summary>
	public class GetFactionRankListWritePacket : BaseNormalPacket
	{
		public GetFactionRankListWritePacket() : base(250)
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
