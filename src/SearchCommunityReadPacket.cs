using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The communities found (command 111): the mode the search asked with (1: the player's own community,
	/// with its members), then a count and each community.
	/// </summary>
	public class SearchCommunityReadPacket : BaseNormalPacket
	{
		private byte mode;

		private List<CommunityItem> communities;

		public SearchCommunityReadPacket() : base(111)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.mode = stream.ReadByte(0);
			short count = stream.ReadShort(0);
			this.communities = new List<CommunityItem>();
			for (int i = 0; i < count; i++)
				this.communities.Add(CommunitySuggestReadPacket.ReadCommunity(stream, stream.ReadInt(0)));
		}

		public byte GetMode()
		{
			return this.mode;
		}

		public List<CommunityItem> GetCommunities()
		{
			return this.communities;
		}
	}
}
