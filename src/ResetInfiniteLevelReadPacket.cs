namespace QuavaVan
{
	/// <summary>
	/// The reply to ResetInfiniteLevelWritePacket (172), command 173: the infinite level that was
	/// reset, and the player's coins after paying for it.
	/// </summary>
	public class ResetInfiniteLevelReadPacket : BaseNormalPacket
	{
		private int levelID;

		private int softCoins;

		public ResetInfiniteLevelReadPacket() : base(173)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.levelID = stream.ReadInt(this.levelID);
			this.softCoins = stream.ReadInt(this.softCoins);
		}

		public int GetLevelID()
		{
			return this.levelID;
		}

		public int GetSoftCoins()
		{
			return this.softCoins;
		}
	}
}
