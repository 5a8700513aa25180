namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 98; no caller reads its body, so it is read as empty and any bytes
	/// after the head are left.
	/// </summary>
	public class RegistryCloseReadPacket : BaseNormalPacket
	{
		public RegistryCloseReadPacket() : base(98)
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
