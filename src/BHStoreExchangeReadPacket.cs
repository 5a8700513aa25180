using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to a buy in the senior market: its result (BHStoreRetType), the player's coins after it and the
	/// market's goods as they are after it.
	/// </summary>
	public class BHStoreExchangeReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private int coins;

		private List<ExchangeItem> items;

		public BHStoreExchangeReadPacket() : base(300)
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

		public BHStoreRetType GetRetType()
		{
			return (BHStoreRetType)this.retCode;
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
