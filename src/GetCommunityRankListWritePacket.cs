/*
 * Sends command 137 with one byte, the rank type, which GetCommunityRankListReadPacket reads back
 * first in its reply; reading this packet throws InvalidStateException.
 */
namespace QuavaVan
{
	/// <summary>
	/// Asks for one community rank list.
	/// </summary>
	public class GetCommunityRankListWritePacket : BaseNormalPacket
	{
		private byte rankType;

		public GetCommunityRankListWritePacket(byte rankType) : base(137)
		{
			this.rankType = rankType;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.rankType);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
