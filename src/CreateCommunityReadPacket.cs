namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 107; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class CreateCommunityReadPacket : BaseNormalPacket
	{
		public CreateCommunityReadPacket() : base(107)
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
