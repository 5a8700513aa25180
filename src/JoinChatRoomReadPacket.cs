namespace QuavaVan
{
	/// <summary>
	/// The chat room joined (command 81): its id, then a count and each player in it (id, nickname).
	/// </summary>
	public class JoinChatRoomReadPacket : BaseNormalPacket
	{
		private int chatRoomID;

		private int[] yids;

		private string[] nicknames;

		public JoinChatRoomReadPacket() : base(81)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.chatRoomID = stream.ReadInt(0);
			short count = stream.ReadShort(0);
			this.yids = new int[count];
			this.nicknames = new string[count];
			for (int i = 0; i < count; i++)
			{
				this.yids[i] = stream.ReadInt(0);
				this.nicknames[i] = stream.ReadText();
			}
		}

		public int GetChatRoomId()
		{
			return this.chatRoomID;
		}

		public int[] GetYIDs()
		{
			return this.yids;
		}

		public string[] GetNicknames()
		{
			return this.nicknames;
		}
	}
}
