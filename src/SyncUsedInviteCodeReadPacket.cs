namespace QuavaVan
{
	/// <summary>
	/// The player's invite code and how many players have used it (command 101).
	/// </summary>
	public class SyncUsedInviteCodeReadPacket : BaseNormalPacket
	{
		private string inviteCode;

		private int invitedCount;

		public SyncUsedInviteCodeReadPacket() : base(101)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.inviteCode = stream.ReadText();
			this.invitedCount = stream.ReadInt(0);
		}

		public string GetInviteCode()
		{
			return this.inviteCode;
		}

		public int GetInvitedCount()
		{
			return this.invitedCount;
		}
	}
}
