namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 248; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class GetAdditionalStoryRankReadPacket : BaseNormalPacket
	{
		public GetAdditionalStoryRankReadPacket() : base(248)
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
