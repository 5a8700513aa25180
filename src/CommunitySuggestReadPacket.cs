using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The communities suggested to join (command 126): a count, then each community as ReadCommunity reads it.
	/// </summary>
	public class CommunitySuggestReadPacket : BaseNormalPacket
	{
		private List<CommunityItem> communities;

		public CommunitySuggestReadPacket() : base(126)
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

		/// <summary>
		/// A community after its id: the fields in the order CommunityItem takes them (name, declaration,
		/// level, badge, currency, name changes, experience, contribution, daily bonus count, the three
		/// contributions), then a count and each member in the order MemberItem takes them.
		/// </summary>
		public static CommunityItem ReadCommunity(ReadStream stream, int id)
		{
			string name = stream.ReadText();
			CommunityItem community = new CommunityItem(name, id, stream.ReadText(), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0));
			short count = stream.ReadShort(0);
			for (int i = 0; i < count; i++)
			{
				int yid = stream.ReadInt(0);
				community.AddMember(new MemberItem(yid, stream.ReadText(), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0), stream.ReadInt(0)));
			}
			return community;
		}
	}
}
