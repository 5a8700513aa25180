namespace QuavaVan
{
	/// <summary>
	/// Recharges the stamina; the reply has the same command and holds the stamina and the hard coins
	/// (crystals) the player then has.
	/// </summary>
	public class RechargeStaminaPacket : BaseNormalPacket
	{
		public RechargeStaminaPacket() : base(75)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
		}

		public int stamina;

		public int hardCoin;

		public override void toRPacket(ReadStream stream)
		{
			this.stamina = stream.ReadShort(0);
			this.hardCoin = stream.ReadInt(0);
		}
	}
}
