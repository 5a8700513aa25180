namespace QuavaVan
{
	/// <summary>
	/// The stage bonuses (command 100): a count, then each stage's id and status (0 locked, 1 unlocked, 2
	/// finished).
	/// </summary>
	public class SyncStageBonusReadPacket : BaseNormalPacket
	{
		private int[] stageIDs;

		private byte[] statuses;

		public SyncStageBonusReadPacket() : base(100)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.stageIDs = new int[count];
			this.statuses = new byte[count];
			for (int i = 0; i < count; i++)
			{
				this.stageIDs[i] = stream.ReadInt(0);
				this.statuses[i] = stream.ReadByte(0);
			}
		}

		public int[] GetStageIds()
		{
			return this.stageIDs;
		}

		public byte[] GetStatuses()
		{
			return this.statuses;
		}
	}
}
