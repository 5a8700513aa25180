namespace QuavaVan
{
	/// <summary>
	/// The player's community (command 112): its id, 0 when the player is in none, and when in one the
	/// community as ReadCommunity reads it.
	/// </summary>
	public class SyncCommunityIDPacket : BaseNormalPacket
	{
		private int communityID;

		private CommunityItem community;

		public SyncCommunityIDPacket() : base(112)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.communityID = stream.ReadInt(0);
			if (this.communityID != 0)
				this.community = CommunitySuggestReadPacket.ReadCommunity(stream, this.communityID);
		}

		public int GetCommunityId()
		{
			return this.communityID;
		}

		public CommunityItem GetCommunity()
		{
			return this.community;
		}
	}
}
