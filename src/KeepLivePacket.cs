namespace QuavaVan
{
	/// <summary>
	/// Keeps the connection alive; it has no body.
	/// </summary>
	public class KeepLivePacket : BaseNormalPacket
	{
		public KeepLivePacket() : base(5)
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
