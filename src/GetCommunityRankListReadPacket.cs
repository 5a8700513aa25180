using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// A community ranking (command 138): the rank type asked for (0 all, 1 local), then a count and each
	/// community in rank order.
	/// </summary>
	public class GetCommunityRankListReadPacket : BaseNormalPacket
	{
		private byte rankType;

		private List<CommunityItem> communities;

		public GetCommunityRankListReadPacket() : base(138)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rankType = stream.ReadByte(0);
			short count = stream.ReadShort(0);
			this.communities = new List<CommunityItem>();
			for (int i = 0; i < count; i++)
				this.communities.Add(CommunitySuggestReadPacket.ReadCommunity(stream, stream.ReadInt(0)));
		}

		public byte GetRankType()
		{
			return this.rankType;
		}

		public List<CommunityItem> GetCommunities()
		{
			return this.communities;
		}
	}
}
