namespace QuavaVan
{
	/// <summary>
	/// Asks for the world boss state; it has no body.
	/// </summary>
	public class SyncWorldBossWritePacket : BaseNormalPacket
	{
		public SyncWorldBossWritePacket() : base(315)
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
