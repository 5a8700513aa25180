namespace QuavaVan
{
	/// <summary>
	/// Asks for the PvP log; it has no body, and the server echoes it with none.
	/// </summary>
	public class GetPvPLogWritePacket : BaseNormalPacket
	{
		public GetPvPLogWritePacket() : base(170)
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
