namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 74 when the pack is expanded: the pack's new capacity and the
	/// hard coins the player then holds.
	/// </summary>
	public class ExpandPackPacket : BaseNormalPacket
	{
		public ExpandPackPacket() : base(74)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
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
