namespace QuavaVan
{
	/// <summary>
	/// Uses the egg machine the number of times given; the reply has the same command.
	/// </summary>
	public class UseEggMachinePacket : BaseNormalPacket
	{
		private byte useTimes;

		public UseEggMachinePacket() : base(63)
		{
		}

		public UseEggMachinePacket(byte useTimes) : base(63)
		{
			this.useTimes = useTimes;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.useTimes);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
