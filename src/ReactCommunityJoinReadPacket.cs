namespace QuavaVan
{
	/// <summary>
	/// The answer to a join request taken or refused (command 134): its result, 0 when done, and the
	/// player's id.
	/// </summary>
	public class ReactCommunityJoinReadPacket : BaseNormalPacket
	{
		private byte result;

		private int memberID;

		public ReactCommunityJoinReadPacket() : base(134)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			this.memberID = stream.ReadInt(0);
		}

		public byte GetResult()
		{
			return this.result;
		}

		public int GetMemberId()
		{
			return this.memberID;
		}
	}
}
