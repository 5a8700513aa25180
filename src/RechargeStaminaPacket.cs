namespace QuavaVan
{
	/// <summary>
	/// Recharges the stamina; the reply has the same command.
	/// </summary>
	public class RechargeStaminaPacket : BaseNormalPacket
	{
		public RechargeStaminaPacket() : base(75)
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
