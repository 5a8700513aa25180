namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 157: the player's VIP state as VIPGeneralLogic keeps it: level,
	/// amount bought, rations bought, daily bonuses untaken, order refreshes used and the next
	/// refresh's time, the next buy's id and the revives left.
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
		}
	}
}
