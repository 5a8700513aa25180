namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 4, the reply to a register (request 10). It carries one result
	/// byte: 0 for a success, else the error code that the account handler's refusal branch shows.
	/// </summary>
	public class RegisterReadPacket : BaseNormalPacket
	{
		private byte result;

		public RegisterReadPacket() : base(4)
		{
			this.result = 0;
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.afzq(this.result);
		}

		public int GetResult()
		{
			return (int)this.result;
		}
	}
}
