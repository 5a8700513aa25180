namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 209; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class SyncSerialLoginPacket : BaseNormalPacket
	{
		public SyncSerialLoginPacket() : base(209)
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
