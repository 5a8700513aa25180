namespace QuavaVan
{
	/// <summary>
	/// The reply to SignUpFactionWritePacket (231), sent by the server as command 232: the faction
	/// the player is signed up to, one byte as the request sends it.
	/// </summary>
	public class SignUpFactionReadPacket : BaseNormalPacket
	{
		private byte factionID;

		public SignUpFactionReadPacket() : base(232)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.factionID = stream.ReadByte(this.factionID);
		}

		public FactionID GetFactionID()
		{
			return (FactionID)this.factionID;
		}
	}
}
