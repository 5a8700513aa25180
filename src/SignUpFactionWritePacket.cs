/*
 * Builds the request that signs the player up to a faction (command 231); SignUpFactionReadPacket
 * (command 232) carries the reply.
 */
namespace QuavaVan
{
	/// <summary>
	/// Signs up to one faction.
	/// </summary>
	public class SignUpFactionWritePacket : BaseNormalPacket
	{
		private FactionID factionID;

		public SignUpFactionWritePacket(FactionID factionID) : base(231)
		{
			this.factionID = factionID;
		}

		public override void toSPacket(WriteStream stream)
		{
			// The enum goes out as one byte, so only values 0 to 255 arrive intact.
			stream.WriteByte((byte)this.factionID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
