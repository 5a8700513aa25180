namespace QuavaVan
{
	/// <summary>
	/// The player's running explorers: the ids in use, then the seconds left of each slot.
	/// </summary>
	public class SyncPetMissionUserInfoPacket : BaseNormalPacket
	{
		private short[] ids;

		private int[] times;

		public SyncPetMissionUserInfoPacket() : base(234)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.ids = new short[stream.ReadShort(0)];
			for (int i = 0; i < this.ids.Length; i++)
				this.ids[i] = stream.ReadShort(0);
			this.times = new int[stream.ReadShort(0)];
			for (int i = 0; i < this.times.Length; i++)
				this.times[i] = stream.ReadInt(0);
		}

		public short[] GetIds()
		{
			return this.ids;
		}

		public int[] GetTimes()
		{
			return this.times;
		}
	}
}
