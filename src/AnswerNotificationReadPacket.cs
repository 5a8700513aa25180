namespace QuavaVan
{
	/// <summary>
	/// The answer to a notification taken (command 38): the id the answer named and the answer, as
	/// AnswerNotificationWritePacket wrote them.
	/// </summary>
	public class AnswerNotificationReadPacket : BaseNormalPacket
	{
		private int id;

		private byte answer;

		public AnswerNotificationReadPacket() : base(38)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.id = stream.ReadInt(0);
			this.answer = stream.ReadByte(0);
		}

		public int GetId()
		{
			return this.id;
		}

		public byte GetAnswer()
		{
			return this.answer;
		}
	}
}
