namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 147; no caller reads its body, so it is read as empty and any
	/// bytes after the head are left.
	/// </summary>
	public class GetBadgeListReadPacket : BaseNormalPacket
	{
		public GetBadgeListReadPacket() : base(147)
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
