namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 95; no caller reads its body, so it is read as empty and any bytes
	/// after the head are left.
	/// </summary>
	public class AppCheckSumErrorPacket : BaseNormalPacket
	{
		public AppCheckSumErrorPacket() : base(95)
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
