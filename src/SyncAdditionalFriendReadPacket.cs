namespace QuavaVan
{
	/// <summary>
	/// A friend added on the server's side (command 165): the friend as the friend list reads one.
	/// </summary>
	public class SyncAdditionalFriendReadPacket : BaseNormalPacket
	{
		private FriendItemV2 friend;

		public SyncAdditionalFriendReadPacket() : base(165)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.friend = QueryFriendListReadPacket.ReadFriend(stream);
		}

		public FriendItemV2 GetFriend()
		{
			return this.friend;
		}
	}
}
