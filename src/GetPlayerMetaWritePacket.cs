/*
 * Sends command 41 with the player's id as an int; the answer arrives as command 42 and is read by
 * GetPlayerMetaReadPacket, and reading this packet throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// Asks for one player's data.
	/// </summary>
	public class GetPlayerMetaWritePacket : BaseNormalPacket
	{
		private int playerID;

		public GetPlayerMetaWritePacket(int playerID) : base(41)
		{
			this.playerID = playerID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.playerID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
