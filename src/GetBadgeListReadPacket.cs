using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The community's badge box (command 147): a count, then each badge's id and level, in the order
	/// BadgeItem takes them.
	/// </summary>
	public class GetBadgeListReadPacket : BaseNormalPacket
	{
		private List<BadgeItem> badges;

		public GetBadgeListReadPacket() : base(147)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.badges = new List<BadgeItem>();
			for (int i = 0; i < count; i++)
			{
				int badgeMetaID = stream.ReadInt(0);
				this.badges.Add(new BadgeItem(badgeMetaID, stream.ReadInt(0)));
			}
		}

		public List<BadgeItem> GetBadges()
		{
			return this.badges;
		}
	}
}
