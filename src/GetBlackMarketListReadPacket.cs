using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The senior market: its open flag and refresh time (both -1 when it may be refreshed), the
	/// seconds to its next refresh, to its opening and to its end, then its goods.
	/// </summary>
	public class GetBlackMarketListReadPacket : BaseNormalPacket
	{
		private int flag;

		private int time;

		private int leftRefreshSeconds;

		private int leftStartTime;

		private int leftEndTime;

		private List<ExchangeItem> items;

		public GetBlackMarketListReadPacket() : base(296)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.flag = stream.ReadInt(this.flag);
			this.time = stream.ReadInt(this.time);
			this.leftRefreshSeconds = stream.ReadInt(this.leftRefreshSeconds);
			this.leftStartTime = stream.ReadInt(this.leftStartTime);
			this.leftEndTime = stream.ReadInt(this.leftEndTime);
			this.items = FetchStoreInfoReadPacket.ReadItems(stream);
		}

		public int GetFlag()
		{
			return this.flag;
		}

		public int GetTime()
		{
			return this.time;
		}

		public int GetLeftRefreshSeconds()
		{
			return this.leftRefreshSeconds;
		}

		public int GetLeftStartTime()
		{
			return this.leftStartTime;
		}

		public int GetLeftEndTime()
		{
			return this.leftEndTime;
		}

		public List<ExchangeItem> GetItems()
		{
			return this.items;
		}
	}
}
