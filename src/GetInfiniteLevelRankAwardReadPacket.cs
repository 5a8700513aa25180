namespace QuavaVan
{
	/// <summary>
	/// The reply to GetInfiniteLevelRankAwardWritePacket (174), command 175: the award is taken, and
	/// the player's crystals after it.
	/// </summary>
	public class GetInfiniteLevelRankAwardReadPacket : BaseNormalPacket
	{
		private int hardCoins;

		public GetInfiniteLevelRankAwardReadPacket() : base(175)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.hardCoins = stream.ReadInt(this.hardCoins);
		}

		public int GetHardCoins()
		{
			return this.hardCoins;
		}
	}
}
