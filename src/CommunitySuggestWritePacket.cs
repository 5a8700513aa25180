namespace QuavaVan
{
	/// <summary>
	/// Asks for the communities suggested to join; it has no body.
	/// </summary>
	public class CommunitySuggestWritePacket : BaseNormalPacket
	{
		public CommunitySuggestWritePacket() : base(125)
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
