namespace QuavaVan
{
	/// <summary>
	/// Asks the server to expand the pack (the expand dialog sends it, with no body); the reply has
	/// the same command and holds the pack's new capacity and the hard coins the player then holds.
	/// </summary>
	public class ExpandPackPacket : BaseNormalPacket
	{
		public ExpandPackPacket() : base(74)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public int capacity;

		public int hardCoin;

		public override void toRPacket(ReadStream stream)
		{
			this.capacity = stream.ReadShort(0);
			this.hardCoin = stream.ReadInt(0);
		}
	}
}
