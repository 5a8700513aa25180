/*
 * Builds command 110 for sending: toSPacket writes the community id as an int, then the mode as
 * one byte, while toRPacket throws, since the packet is only ever written.
 */
namespace QuavaVan
{
	/// <summary>
	/// Searches for communities by id, in one search mode.
	/// </summary>
	public class SearchCommunityWritePacket : BaseNormalPacket
	{
		private int communityID;

		private byte mode;

		public SearchCommunityWritePacket(int communityID, byte mode) : base(110)
		{
			this.communityID = communityID;
			this.mode = mode;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.communityID);
			stream.WriteByte(this.mode);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
