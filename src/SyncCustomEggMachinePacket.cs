namespace QuavaVan
{
	/// <summary>
	/// Asks for the custom egg machine; the reply has the same command and no body that is read.
	/// </summary>
	public class SyncCustomEggMachinePacket : BaseNormalPacket
	{
		public SyncCustomEggMachinePacket() : base(186)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
