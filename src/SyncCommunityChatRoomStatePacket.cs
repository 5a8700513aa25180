namespace QuavaVan
{
	/// <summary>
	/// A member came into or left the community's chat room (command 132): the member's id, nickname and
	/// state.
	/// </summary>
	public class SyncCommunityChatRoomStatePacket : BaseNormalPacket
	{
		private int yid;

		private string nickname;

		private byte state;

		public SyncCommunityChatRoomStatePacket() : base(132)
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
