namespace QuavaVan
{
	/// <summary>
	/// A text the server broadcasts to every player (command 78).
	/// </summary>
	public class BrocastTextReadPacket : BaseNormalPacket
	{
		private string text;

		public BrocastTextReadPacket() : base(78)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.text = stream.ReadText();
		}

		public string GetText()
		{
			return this.text;
		}
	}
}
