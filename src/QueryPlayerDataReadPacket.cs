namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 57: the player's data, in the order PlayerGeneralLogicV2 keeps
	/// it: user id, level, exp, stamina, the seconds since the last stamina point, hard and soft
	/// coins and friend points.
	/// </summary>
	public class QueryPlayerDataReadPacket : BaseNormalPacket
	{
		public QueryPlayerDataReadPacket() : base(57)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public int userId;
		public int level;
		public int exp;
		public int stamina;
		public int staminaSeconds;
		public int hardCoin;
		public int softCoin;
		public int friendPoint;

		public override void toRPacket(ReadStream stream)
		{
			this.userId = stream.ReadInt(0);
			this.level = stream.ReadShort(0);
			this.exp = stream.ReadInt(0);
			this.stamina = stream.ReadShort(0);
			this.staminaSeconds = stream.ReadInt(0);
			this.hardCoin = stream.ReadInt(0);
			this.softCoin = stream.ReadInt(0);
			this.friendPoint = stream.ReadInt(0);
		}
	}
}
