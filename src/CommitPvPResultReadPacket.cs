namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 169; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class CommitPvPResultReadPacket : BaseNormalPacket
	{
		public CommitPvPResultReadPacket() : base(169)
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
