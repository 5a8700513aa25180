namespace QuavaVan
{
	/// <summary>
	/// Takes the returning player's award of one mail.
	/// </summary>
	public class OldPlayerReturnWritePacket : BaseNormalPacket
	{
		private int mailID;

		public OldPlayerReturnWritePacket(int mailID) : base(273)
		{
			this.mailID = mailID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.mailID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
