/*
 * An outgoing packet, command 45, whose whole body is the single int id of the friend to remove.
 */
namespace QuavaVan
{
	/// <summary>
	/// Removes one friend.
	/// </summary>
	public class DeleteFriendWritePacket : BaseNormalPacket
	{
		private int friendID;

		public DeleteFriendWritePacket(int friendID) : base(45)
		{
			this.friendID = friendID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.friendID);
		}

		public override void toRPacket(ReadStream stream)
		{
			// Outgoing only: reading one is an error.
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
