using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to a buy in the normal market: its result (BlackMarketExchangeRetType), the player's coins after it and the
	/// market's goods as they are after it.
	/// </summary>
	public class BlackMarketExchangeReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private int coins;

		private List<ExchangeItem> items;

		public BlackMarketExchangeReadPacket() : base(298)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.coins = stream.ReadInt(this.coins);
			this.items = FetchStoreInfoReadPacket.ReadItems(stream);
		}

		public BlackMarketExchangeRetType GetRetType()
		{
			return (BlackMarketExchangeRetType)this.retCode;
		}

		public int GetCoins()
		{
			return this.coins;
		}

		public List<ExchangeItem> GetItems()
		{
			return this.items;
		}
	}
}
