namespace QuavaVan
{
	/// <summary>
	/// Answers one notification: the id it is about and the answer (1 accept, 2 refuse, 3 read).
	/// </summary>
	public class AnswerNotificationWritePacket : BaseNormalPacket
	{
		private int id;

		private byte answer;

		public AnswerNotificationWritePacket(int id, byte answer) : base(37)
		{
			this.id = id;
			this.answer = answer;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.id);
			stream.WriteByte(this.answer);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
