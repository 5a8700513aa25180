/*
 * Outgoing packet (base code 33) whose body is only the friend id given to the constructor;
 * reading it throws.
 */
namespace QuavaVan
{
	public class AddFriendWritePacket : BaseNormalPacket
	{
		private int friendId;

		public AddFriendWritePacket(int friendId) : base(33)
		{
			this.friendId = friendId;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.agaa(this.friendId);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
