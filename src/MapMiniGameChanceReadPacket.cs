namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 163; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class MapMiniGameChanceReadPacket : BaseNormalPacket
	{
		public MapMiniGameChanceReadPacket() : base(163)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
