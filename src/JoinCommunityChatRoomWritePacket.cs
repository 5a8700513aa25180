namespace QuavaVan
{
	/// <summary>
	/// Joins the community chat room; it has no body.
	/// </summary>
	public class JoinCommunityChatRoomWritePacket : BaseNormalPacket
	{
		public JoinCommunityChatRoomWritePacket() : base(128)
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
