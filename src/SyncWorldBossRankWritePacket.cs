namespace QuavaVan
{
	/// <summary>
	/// Asks for one world boss rank list.
	/// </summary>
	public class SyncWorldBossRankWritePacket : BaseNormalPacket
	{
		private int rankType;

		public SyncWorldBossRankWritePacket(int rankType) : base(183)
		{
			this.rankType = rankType;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.rankType);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
