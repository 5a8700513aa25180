using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The rewards of an activity that may be taken. The reward items are the game data's; the packet
	/// sends none, so the list stays empty.
	/// </summary>
	public class GetActivityAvailableRewardInfoReadPacket : BaseNormalPacket
	{
		private List<RankRewardItem> rewardItems;

		public GetActivityAvailableRewardInfoReadPacket() : base(290)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rewardItems = new List<RankRewardItem>();
		}

		public List<RankRewardItem> RewardItems
		{
			get { return this.rewardItems; }
		}
	}
}
