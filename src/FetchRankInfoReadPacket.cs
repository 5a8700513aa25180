using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The reply to FetchRankInfoWritePacket (221), as the request is written: the kind of rank
	/// asked for, then the lists, led by their count, each as its id (a reward group, a world line,
	/// a boss level ...) and its reward lines, led by their count.
	/// </summary>
	public class FetchRankInfoReadPacket : BaseNormalPacket
	{
		private RankInfoType rankType;

		private Dictionary<int, List<RankRewardItem>> rewards;

		public FetchRankInfoReadPacket() : base(222)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rankType = (RankInfoType)stream.ReadByte(0);
			this.rewards = new Dictionary<int, List<RankRewardItem>>();
			for (int i = stream.ReadShort(0); i > 0; i--)
			{
				int id = stream.ReadInt(0);
				List<RankRewardItem> items = new List<RankRewardItem>();
				for (int j = stream.ReadShort(0); j > 0; j--)
				{
					items.Add(RankRewardItem.Read(stream));
				}
				this.rewards[id] = items;
			}
		}

		public RankInfoType GetRankType()
		{
			return this.rankType;
		}

		public Dictionary<int, List<RankRewardItem>> GetRewards()
		{
			return this.rewards;
		}
	}
}
