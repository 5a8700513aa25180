namespace QuavaVan
{
	/// <summary>
	/// The days the player has logged in in a row (command 209): the daily bonus of the day is the one at
	/// that count.
	/// </summary>
	public class SyncSerialLoginPacket : BaseNormalPacket
	{
		private int serialLoginDays;

		public SyncSerialLoginPacket() : base(209)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.serialLoginDays = stream.ReadInt(0);
		}

		public int GetSerialLoginDays()
		{
			return this.serialLoginDays;
		}
	}
}
