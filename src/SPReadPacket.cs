namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 17; no caller reads its body, so it is read as empty and any bytes
	/// after the head are left.
	/// </summary>
	public class SPReadPacket : BaseNormalPacket
	{
		public SPReadPacket() : base(17)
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
