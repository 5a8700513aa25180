namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 70; no caller reads its body, so it is read as empty and any bytes
	/// after the head are left.
	/// </summary>
	public class GetAssistantMetaReadPacket : BaseNormalPacket
	{
		public GetAssistantMetaReadPacket() : base(70)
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
