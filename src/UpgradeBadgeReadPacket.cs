namespace QuavaVan
{
	/// <summary>
	/// The answer to a badge upgraded (command 143): its result, 0 when done, then the badge's id, as
	/// UpgradeBadgeWritePacket named it, and its level now.
	/// </summary>
	public class UpgradeBadgeReadPacket : BaseNormalPacket
	{
		private byte result;

		private BadgeItem badge;

		public UpgradeBadgeReadPacket() : base(143)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			int badgeMetaID = stream.ReadInt(0);
			this.badge = new BadgeItem(badgeMetaID, stream.ReadInt(0));
		}

		public byte GetResult()
		{
			return this.result;
		}

		public BadgeItem GetBadge()
		{
			return this.badge;
		}
	}
}
