namespace QuavaVan
{
	/// <summary>
	/// The friend points the player's friends earned for the player while offline (command 77).
	/// </summary>
	public class OfflineFriendPointsPacket : BaseNormalPacket
	{
		private int points;

		public OfflineFriendPointsPacket() : base(77)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.points = stream.ReadInt(0);
		}

		public int GetPoints()
		{
			return this.points;
		}
	}
}
