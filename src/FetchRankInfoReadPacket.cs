namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 222; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class FetchRankInfoReadPacket : BaseNormalPacket
	{
		public FetchRankInfoReadPacket() : base(222)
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
