using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The additional stories' rank and score reward lines, sent by the server as command 248: the
	/// number of stories, then each story's type and its reward lines (a count, then each line).
	/// </summary>
	public class GetAdditionalStoryRankReadPacket : BaseNormalPacket
	{
		private Dictionary<int, List<RankRewardItem>> rankRewards;

		public GetAdditionalStoryRankReadPacket() : base(248)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rankRewards = new Dictionary<int, List<RankRewardItem>>();
			for (int i = stream.ReadShort(0); i > 0; i--)
			{
				int storyType = stream.ReadByte((byte)0);
				List<RankRewardItem> lines = new List<RankRewardItem>();
				for (int j = stream.ReadShort(0); j > 0; j--)
				{
					lines.Add(RankRewardItem.Read(stream));
				}
				this.rankRewards[storyType] = lines;
			}
		}

		public Dictionary<int, List<RankRewardItem>> GetRankRewards()
		{
			return this.rankRewards;
		}
	}
}
