namespace QuavaVan
{
	/// <summary>
	/// A friend deleted (command 46): the friend's id, as DeleteFriendWritePacket named it.
	/// </summary>
	public class DeleteFriendReadPacket : BaseNormalPacket
	{
		private int friendID;

		public DeleteFriendReadPacket() : base(46)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.friendID = stream.ReadInt(0);
		}

		public int GetFriendId()
		{
			return this.friendID;
		}
	}
}
