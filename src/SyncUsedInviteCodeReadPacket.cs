namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 101; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class SyncUsedInviteCodeReadPacket : BaseNormalPacket
	{
		public SyncUsedInviteCodeReadPacket() : base(101)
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
