/*
 * Sends command 172, whose body is only the level id written as one int; reading it as an incoming
 * packet throws instead.
 */
namespace QuavaVan
{
	/// <summary>
	/// Resets one infinite level.
	/// </summary>
	public class ResetInfiniteLevelWritePacket : BaseNormalPacket
	{
		private int levelID;

		public ResetInfiniteLevelWritePacket(int levelID) : base(172)
		{
			this.levelID = levelID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.levelID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
