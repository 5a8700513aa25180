namespace QuavaVan
{
	/// <summary>
	/// The answer to a mail sent (command 68): its result, 0 when the mail went out.
	/// </summary>
	public class SendMailReadPacket : BaseNormalPacket
	{
		private byte result;

		public SendMailReadPacket() : base(68)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
		}

		public byte GetResult()
		{
			return this.result;
		}
	}
}
