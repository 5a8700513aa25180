namespace QuavaVan
{
	/// <summary>
	/// Asks for the rank list of the community level; it has no body.
	/// </summary>
	public class GetCommunityLevelFinishRankListWritePacket : BaseNormalPacket
	{
		public GetCommunityLevelFinishRankListWritePacket() : base(178)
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
