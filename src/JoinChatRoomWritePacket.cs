/*
 * Asks to join one chat room as command 80, with its id as one int. Command 81 answers with the
 * room's players, and reading this packet throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// Joins one chat room.
	/// </summary>
	public class JoinChatRoomWritePacket : BaseNormalPacket
	{
		private int chatRoomID;

		public JoinChatRoomWritePacket(int chatRoomID) : base(80)
		{
			this.chatRoomID = chatRoomID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.chatRoomID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
