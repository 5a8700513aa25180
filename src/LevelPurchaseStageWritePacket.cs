namespace QuavaVan
{
	/// <summary>
	/// Asks for the purchased level to enter; it has no body.
	/// </summary>
	public class LevelPurchaseStageWritePacket : BaseNormalPacket
	{
		public LevelPurchaseStageWritePacket() : base(267)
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
