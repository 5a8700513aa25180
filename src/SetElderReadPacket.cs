namespace QuavaVan
{
	/// <summary>
	/// The answer to a member made an elder (command 120): its result, 0 when done, and the member's id.
	/// </summary>
	public class SetElderReadPacket : BaseNormalPacket
	{
		private byte result;

		private int memberID;

		public SetElderReadPacket() : base(120)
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
