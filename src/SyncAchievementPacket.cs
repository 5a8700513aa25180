namespace QuavaVan
{
	/// <summary>
	/// Where the player's achievements stand (command 91): a count, then each achievement's id, status and
	/// progress, as AchievementGeneralLogic.UpdateAchievements takes them.
	/// </summary>
	public class SyncAchievementPacket : BaseNormalPacket
	{
		private short[] infoID;

		private byte[] achStatus;

		private int[] progress;

		public SyncAchievementPacket() : base(91)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.infoID = new short[count];
			this.achStatus = new byte[count];
			this.progress = new int[count];
			for (int i = 0; i < count; i++)
			{
				this.infoID[i] = stream.ReadShort(0);
				this.achStatus[i] = stream.ReadByte(0);
				this.progress[i] = stream.ReadInt(0);
			}
		}

		public short[] GetInfoIds()
		{
			return this.infoID;
		}

		public byte[] GetStatuses()
		{
			return this.achStatus;
		}

		public int[] GetProgress()
		{
			return this.progress;
		}
	}
}
