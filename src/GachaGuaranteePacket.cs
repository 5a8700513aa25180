namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 227; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class GachaGuaranteePacket : BaseNormalPacket
	{
		public GachaGuaranteePacket() : base(227)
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
