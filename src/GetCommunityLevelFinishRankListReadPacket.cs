using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The communities that finished the community level (command 179): a count, then each community in
	/// finish order.
	/// </summary>
	public class GetCommunityLevelFinishRankListReadPacket : BaseNormalPacket
	{
		private List<CommunityItem> communities;

		public GetCommunityLevelFinishRankListReadPacket() : base(179)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.communities = new List<CommunityItem>();
			for (int i = 0; i < count; i++)
				this.communities.Add(CommunitySuggestReadPacket.ReadCommunity(stream, stream.ReadInt(0)));
		}

		public List<CommunityItem> GetCommunities()
		{
			return this.communities;
		}
	}
}
