/*
 * Sends command 260 with the rank type as an int, which GetDeepSeaRankReadPacket (261) reads back
 * before its rows; reading this packet throws InvalidStateException.
 */
namespace QuavaVan
{
	/// <summary>
	/// Asks for one deep-sea rank list.
	/// </summary>
	public class GetDeepSeaRankWritePacket : BaseNormalPacket
	{
		private int rankType;

		public GetDeepSeaRankWritePacket(int rankType) : base(260)
		{
			this.rankType = rankType;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.rankType);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
