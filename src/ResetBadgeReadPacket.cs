using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The answer to the badges reset (command 145): its result, 0 when done, then the badge box as it now
	/// is, as the badge list reads it.
	/// </summary>
	public class ResetBadgeReadPacket : BaseNormalPacket
	{
		private byte result;

		private List<BadgeItem> badges;

		public ResetBadgeReadPacket() : base(145)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			short count = stream.ReadShort(0);
			this.badges = new List<BadgeItem>();
			for (int i = 0; i < count; i++)
			{
				int badgeMetaID = stream.ReadInt(0);
				this.badges.Add(new BadgeItem(badgeMetaID, stream.ReadInt(0)));
			}
		}

		public byte GetResult()
		{
			return this.result;
		}

		public List<BadgeItem> GetBadges()
		{
			return this.badges;
		}
	}
}
