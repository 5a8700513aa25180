namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 84; no caller reads its body, so it is read as empty and any bytes
	/// after the head are left.
	/// </summary>
	public class ChatMessageReadPacket : BaseNormalPacket
	{
		public ChatMessageReadPacket() : base(84)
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
