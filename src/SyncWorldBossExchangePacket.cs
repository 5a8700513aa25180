namespace QuavaVan
{
	/// <summary>
	/// Exchanges the world boss item at one index; the reply has the same command.
	/// </summary>
	public class SyncWorldBossExchangePacket : BaseNormalPacket
	{
		private int exchangeIndex;

		public SyncWorldBossExchangePacket() : base(185)
		{
		}

		public SyncWorldBossExchangePacket(int exchangeIndex) : base(185)
		{
			this.exchangeIndex = exchangeIndex;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.exchangeIndex);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
