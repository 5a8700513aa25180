using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's world boss rank and the number of ranked players. The reward items are the game
	/// data's; the packet sends none, so both lists stay empty.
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
			this.nextRewardItems = new List<RankRewardItem>();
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
