namespace QuavaVan
{
	/// <summary>
	/// The answer to a member made the leader (command 122): its result, 0 when done, and the member's id.
	/// </summary>
	public class SetLeaderReadPacket : BaseNormalPacket
	{
		private byte result;

		private int memberID;

		public SetLeaderReadPacket() : base(122)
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
