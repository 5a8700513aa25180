using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// One deep-sea rank list, the reply to GetDeepSeaRankWritePacket (260): the rank type it asked
	/// for, then the rows, each read as the inside world's rank rows are.
	/// </summary>
	public class GetDeepSeaRankReadPacket : BaseNormalPacket
	{
		private int rankType;

		private List<RankPlayerItem> rankPlayerItems;

		public GetDeepSeaRankReadPacket() : base(261)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rankType = stream.ReadInt(this.rankType);
			short count = 0;
			count = stream.ReadShort(count);
			this.rankPlayerItems = new List<RankPlayerItem>();
			for (int i = 0; i < count; i++)
			{
				this.rankPlayerItems.Add(SyncInsideWorldRankReadPacket.ReadRankPlayerItem(stream));
			}
		}

		public int RankType
		{
			get { return this.rankType; }
		}

		public List<RankPlayerItem> RankPlayerItems
		{
			get { return this.rankPlayerItems; }
		}
	}
}
