using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's faction battle rank and the number of ranked players. The reward items are the game
	/// data's; the packet sends none, so the list stays empty.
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
