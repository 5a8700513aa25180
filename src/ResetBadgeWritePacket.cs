namespace QuavaVan
{
	/// <summary>
	/// Resets the badges; it has no body.
	/// </summary>
	public class ResetBadgeWritePacket : BaseNormalPacket
	{
		public ResetBadgeWritePacket() : base(144)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
