namespace QuavaVan
{
	/// <summary>
	/// Takes the daily bonus; the reply has the same command.
	/// </summary>
	public class GetDailyBonusPacket : BaseNormalPacket
	{
		public GetDailyBonusPacket() : base(305)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
