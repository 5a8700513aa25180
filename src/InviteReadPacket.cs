namespace QuavaVan
{
	/// <summary>
	/// The answer to friends invited (command 52): its result, 0 when the invitations went out.
	/// </summary>
	public class InviteReadPacket : BaseNormalPacket
	{
		private byte result;

		public InviteReadPacket() : base(52)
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
