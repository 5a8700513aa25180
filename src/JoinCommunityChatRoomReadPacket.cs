namespace QuavaVan
{
	/// <summary>
	/// The community's chat room joined (command 129): a count and each member in it (id, nickname).
	/// </summary>
	public class JoinCommunityChatRoomReadPacket : BaseNormalPacket
	{
		private int[] yids;

		private string[] nicknames;

		public JoinCommunityChatRoomReadPacket() : base(129)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.yids = new int[count];
			this.nicknames = new string[count];
			for (int i = 0; i < count; i++)
			{
				this.yids[i] = stream.ReadInt(0);
				this.nicknames[i] = stream.ReadText();
			}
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
