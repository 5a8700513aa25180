namespace QuavaVan
{
	/// <summary>
	/// A player came into or left the player's chat room (command 82): the player's id, nickname and
	/// state.
	/// </summary>
	public class SyncChatRoomStatePacket : BaseNormalPacket
	{
		private int yid;

		private string nickname;

		private byte state;

		public SyncChatRoomStatePacket() : base(82)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.yid = stream.ReadInt(0);
			this.nickname = stream.ReadText();
			this.state = stream.ReadByte(0);
		}

		public int GetYID()
		{
			return this.yid;
		}

		public string GetNickname()
		{
			return this.nickname;
		}

		/// <summary>1 when the player came into the room, 0 when the player left it.</summary>
		public bool IsJoined()
		{
			return this.state != 0;
		}
	}
}
