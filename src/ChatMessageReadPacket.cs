namespace QuavaVan
{
	/// <summary>
	/// A message said in the player's chat room (command 84): the sayer's id, then the message.
	/// </summary>
	public class ChatMessageReadPacket : BaseNormalPacket
	{
		private int yid;

		private string message;

		public ChatMessageReadPacket() : base(84)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.yid = stream.ReadInt(0);
			this.message = stream.ReadText();
		}

		public int GetYID()
		{
			return this.yid;
		}

		public string GetMessage()
		{
			return this.message;
		}
	}
}
