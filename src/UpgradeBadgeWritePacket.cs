/*
 * Asks the server, under command 142, to upgrade one badge by sending only its id;
 * UpgradeBadgeReadPacket reads the answer under 143.
 */
namespace QuavaVan
{
	/// <summary>
	/// Upgrades one badge.
	/// </summary>
	public class UpgradeBadgeWritePacket : BaseNormalPacket
	{
		private int badgeID;

		public UpgradeBadgeWritePacket(int badgeID) : base(142)
		{
			this.badgeID = badgeID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.badgeID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
