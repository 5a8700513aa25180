namespace QuavaVan
{
	/// <summary>
	/// One player's data (command 42), asked for by id: the player as the friend list reads a friend.
	/// </summary>
	public class GetPlayerMetaReadPacket : BaseNormalPacket
	{
		private FriendItemV2 player;

		public GetPlayerMetaReadPacket() : base(42)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.player = QueryFriendListReadPacket.ReadFriend(stream);
		}

		public FriendItemV2 GetPlayer()
		{
			return this.player;
		}
	}
}
