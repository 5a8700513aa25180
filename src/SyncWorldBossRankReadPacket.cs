using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// One world boss rank list, sent by the server as command 184 in reply to
	/// SyncWorldBossRankWritePacket (183): the ranking type asked for, the list's data version,
	/// then the rows, each read as the inside world's rank rows are.
	/// </summary>
	public class SyncWorldBossRankReadPacket : BaseNormalPacket
	{
		private int rankingType;

		private int rankDataVersion;

		private List<RankPlayerItem> rankPlayerItems;

		public SyncWorldBossRankReadPacket() : base(184)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rankingType = stream.ReadInt(this.rankingType);
			this.rankDataVersion = stream.ReadInt(this.rankDataVersion);
			short count = stream.ReadShort(0);
			this.rankPlayerItems = new List<RankPlayerItem>();
			for (int i = 0; i < count; i++)
			{
				this.rankPlayerItems.Add(SyncInsideWorldRankReadPacket.ReadRankPlayerItem(stream));
			}
		}

		public int RankingType
		{
			get { return this.rankingType; }
		}

		public int RankDataVersion
		{
			get { return this.rankDataVersion; }
		}

		public List<RankPlayerItem> RankPlayerItems
		{
			get { return this.rankPlayerItems; }
		}
	}
}
