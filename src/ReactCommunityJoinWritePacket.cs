namespace QuavaVan
{
	/// <summary>
	/// Answers one player's wish to join the community: 0 refuse, 1 accept.
	/// </summary>
	public class ReactCommunityJoinWritePacket : BaseNormalPacket
	{
		private int playerID;

		private byte answer;

		public ReactCommunityJoinWritePacket(int playerID, byte answer) : base(133)
		{
			this.playerID = playerID;
			this.answer = answer;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.playerID);
			stream.WriteByte(this.answer);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
