using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's rank in one additional story, the number of ranked players and the reward lines the
	/// player has reached (a count, then each line), whose best points line the story's status panel shows.
	/// </summary>
	public class GetAdditionalStoryUserRankNumReadPacket : BaseNormalPacket
	{
		private AdditionalStoryType storyType;

		private int rank;

		private int totalNum;

		private List<RankRewardItem> rewardItems;

		public GetAdditionalStoryUserRankNumReadPacket() : base(246)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.storyType = (AdditionalStoryType)stream.ReadByte((byte)0);
			this.rank = stream.ReadInt(this.rank);
			this.totalNum = stream.ReadInt(this.totalNum);
			this.rewardItems = new List<RankRewardItem>();
			for (int i = stream.ReadShort(0); i > 0; i--)
				this.rewardItems.Add(RankRewardItem.Read(stream));
		}

		public AdditionalStoryType StoryType
		{
			get { return this.storyType; }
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
