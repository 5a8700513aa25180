namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 157: the player's VIP state as VIPGeneralLogic keeps it: level,
	/// amount bought, rations bought, daily bonuses untaken, order refreshes used and the next
	/// refresh's time, the next buy's id and the revives left; then a count and each VIP level's
	/// bonus flag from level 1 on (2 when its award is taken), as VIPGeneralLogic.SetVIPBonusTakenFlag
	/// takes them.
	/// </summary>
	public class SyncVIPReadPacket : BaseNormalPacket
	{
		public SyncVIPReadPacket() : base(157)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public int vipLevel;
		public int accumulatedBuyAmount;
		public int rationPurchasedNum;
		public int bonusUntaken;
		public int orderRefreshUsed;
		public int nextOrderRefreshTime;
		public int nextBuyId;
		public int hardRevive;
		public byte[] bonusTakenFlags;

		public override void toRPacket(ReadStream stream)
		{
			this.vipLevel = stream.ReadByte(0);
			this.accumulatedBuyAmount = stream.ReadInt(0);
			this.rationPurchasedNum = stream.ReadShort(0);
			this.bonusUntaken = stream.ReadShort(0);
			this.orderRefreshUsed = stream.ReadShort(0);
			this.nextOrderRefreshTime = stream.ReadInt(0);
			this.nextBuyId = stream.ReadShort(0);
			this.hardRevive = stream.ReadShort(0);
			this.bonusTakenFlags = new byte[stream.ReadByte(0)];
			for (int i = 0; i < this.bonusTakenFlags.Length; i++)
				this.bonusTakenFlags[i] = stream.ReadByte(0);
		}
	}
}
