namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 182; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class SyncWorldBossReadPacket : BaseNormalPacket
	{
		public SyncWorldBossReadPacket() : base(182)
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
