namespace QuavaVan
{
	/// <summary>
	/// Takes the rank award of the infinite level; it has no body.
	/// </summary>
	public class GetInfiniteLevelRankAwardWritePacket : BaseNormalPacket
	{
		public GetInfiniteLevelRankAwardWritePacket() : base(174)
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
