using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to GetAdditionalStoryExchangeWritePacket (316), command 249: the story whose store
	/// was bought from, its coins left, then that store's goods.
	/// </summary>
	public class GetAdditionalStoryExchangeReadPacket : BaseNormalPacket
	{
		private AdditionalStoryType storyType;

		private int coins;

		private List<ExchangeItem> items;

		public GetAdditionalStoryExchangeReadPacket() : base(249)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.storyType = (AdditionalStoryType)stream.ReadByte((byte)0);
			this.coins = stream.ReadInt(this.coins);
			this.items = FetchStoreInfoReadPacket.ReadItems(stream);
		}

		public AdditionalStoryType GetStoryType()
		{
			return this.storyType;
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
