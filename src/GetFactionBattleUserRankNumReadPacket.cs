using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's faction battle rank, the number of ranked players and the reward lines of the player's
	/// standing (a count, then each line), whose rank and points lines the faction status panel shows.
	/// </summary>
	public class GetFactionBattleUserRankNumReadPacket : BaseNormalPacket
	{
		private int rank;

		private int totalNum;

		private List<RankRewardItem> rewardItems;

		public GetFactionBattleUserRankNumReadPacket() : base(253)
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
	}
}
