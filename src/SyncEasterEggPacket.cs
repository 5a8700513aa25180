namespace QuavaVan
{
	/// <summary>
	/// Reports an easter egg found; the reply has the same command.
	/// </summary>
	public class SyncEasterEggPacket : BaseNormalPacket
	{
		private int eggType;

		public SyncEasterEggPacket() : base(164)
		{
		}

		public SyncEasterEggPacket(int eggType) : base(164)
		{
			this.eggType = eggType;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.eggType);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
