namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 278; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class GetOldPlayerInvitationRewardReadPacket : BaseNormalPacket
	{
		public GetOldPlayerInvitationRewardReadPacket() : base(278)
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
