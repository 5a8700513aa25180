namespace QuavaVan
{
	/// <summary>
	/// Exchanges the world boss item at one index; the reply has the same command: the coin type
	/// paid with (0 the fox's, 1 the mirror's), the coins of that type left, then that store's goods.
	/// </summary>
	public class SyncWorldBossExchangePacket : BaseNormalPacket
	{
		private int exchangeIndex;

		private byte coinType;

		private int coins;

		private System.Collections.Generic.List<ExchangeItem> items;

		public SyncWorldBossExchangePacket() : base(185)
		{
		}

		public SyncWorldBossExchangePacket(int exchangeIndex) : base(185)
		{
			this.exchangeIndex = exchangeIndex;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.exchangeIndex);
		}

		public override void toRPacket(ReadStream stream)
		{
			this.coinType = stream.ReadByte(this.coinType);
			this.coins = stream.ReadInt(this.coins);
			this.items = FetchStoreInfoReadPacket.ReadItems(stream);
		}

		public byte GetCoinType()
		{
			return this.coinType;
		}

		public int GetCoins()
		{
			return this.coins;
		}

		public System.Collections.Generic.List<ExchangeItem> GetItems()
		{
			return this.items;
		}
	}
}
