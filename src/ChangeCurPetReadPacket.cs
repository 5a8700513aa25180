namespace QuavaVan
{
	/// <summary>
	/// The reply to choosing the pet that fights: its result and the pet id the server keeps (0 for
	/// none).
	/// </summary>
	public class ChangeCurPetReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private int curPetID;

		public ChangeCurPetReadPacket() : base(212)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.curPetID = stream.ReadInt(this.curPetID);
		}

		public byte GetRetCode()
		{
			return this.retCode;
		}

		public int GetCurPetID()
		{
			return this.curPetID;
		}
	}
}
