namespace QuavaVan
{
	/// <summary>
	/// Uses one chain of the egg machine; the reply has the same command.
	/// </summary>
	public class UseEggMachineChainPacket : BaseNormalPacket
	{
		private byte type;

		private byte chainID;

		public UseEggMachineChainPacket() : base(160)
		{
		}

		public UseEggMachineChainPacket(byte type, byte chainID) : base(160)
		{
			this.type = type;
			this.chainID = chainID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.type);
			stream.WriteByte(this.chainID);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
