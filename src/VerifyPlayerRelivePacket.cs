namespace QuavaVan
{
	/// <summary>
	/// Asks to revive the player: 1 for a VIP, else 0; the reply has the same command.
	/// </summary>
	public class VerifyPlayerRelivePacket : BaseNormalPacket
	{
		private byte flag;

		public VerifyPlayerRelivePacket() : base(71)
		{
		}

		public VerifyPlayerRelivePacket(byte flag) : base(71)
		{
			this.flag = flag;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.flag);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
