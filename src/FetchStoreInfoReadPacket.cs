using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The goods of one store, as FetchStoreInfoWritePacket asked for them: the store's type, then
	/// its exchange items.
	/// </summary>
	public class FetchStoreInfoReadPacket : BaseNormalPacket
	{
		private StoreType storeType;

		private List<ExchangeItem> items;

		public FetchStoreInfoReadPacket() : base(220)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.storeType = (StoreType)stream.ReadByte((byte)0);
			this.items = FetchStoreInfoReadPacket.ReadItems(stream);
		}

		/// <summary>A count, then that many exchange items; the market replies carry their goods so.</summary>
		internal static List<ExchangeItem> ReadItems(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			List<ExchangeItem> list = new List<ExchangeItem>();
			for (int i = 0; i < count; i++)
				list.Add(ExchangeItem.GetFromStream(stream));
			return list;
		}

		public StoreType GetStoreType()
		{
			return this.storeType;
		}

		public List<ExchangeItem> GetItems()
		{
			return this.items;
		}
	}
}
