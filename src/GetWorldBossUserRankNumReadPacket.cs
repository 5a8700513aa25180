using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's world boss rank, the number of ranked players, then the reward lines of the
	/// player's rank and of the next rank (each a count, then each line), which the boss panel shows.
	/// </summary>
	public class GetWorldBossUserRankNumReadPacket : BaseNormalPacket
	{
		private int rank;

		private int totalNum;

		private List<RankRewardItem> rewardItems;

		private List<RankRewardItem> nextRewardItems;

		public GetWorldBossUserRankNumReadPacket() : base(259)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rank = stream.ReadInt(this.rank);
			this.totalNum = stream.ReadInt(this.totalNum);
			this.rewardItems = new List<RankRewardItem>();
			for (int i = stream.ReadShort(0); i > 0; i--)
				this.rewardItems.Add(RankRewardItem.Read(stream));
			this.nextRewardItems = new List<RankRewardItem>();
			for (int i = stream.ReadShort(0); i > 0; i--)
				this.nextRewardItems.Add(RankRewardItem.Read(stream));
		}

		public int Rank
		{
			get { return this.rank; }
		}

		public int TotalNum
		{
			get { return this.totalNum; }
		}

		public List<RankRewardItem> RewardItems
		{
			get { return this.rewardItems; }
		}

		public List<RankRewardItem> NextRewardItems
		{
			get { return this.nextRewardItems; }
		}
	}
}
