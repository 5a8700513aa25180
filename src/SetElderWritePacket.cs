namespace QuavaVan
{
	/// <summary>
	/// Makes one member an elder (0) or takes it back (1).
	/// </summary>
	public class SetElderWritePacket : BaseNormalPacket
	{
		private int memberID;

		private byte action;

		public SetElderWritePacket(int memberID, byte action) : base(119)
		{
			this.memberID = memberID;
			this.action = action;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.memberID);
			stream.WriteByte(this.action);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
