using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The rewards of an activity that may be taken, the reply to
	/// GetActivityAvailableRewardInfoWritePacket (289): their count, then each reward line.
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
			for (int i = stream.ReadShort(0); i > 0; i--)
			{
				this.rewardItems.Add(RankRewardItem.Read(stream));
			}
		}

		public List<RankRewardItem> RewardItems
		{
			get { return this.rewardItems; }
		}
	}
}
