namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 129; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class JoinCommunityChatRoomReadPacket : BaseNormalPacket
	{
		public JoinCommunityChatRoomReadPacket() : base(129)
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
