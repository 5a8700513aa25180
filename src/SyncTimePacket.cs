namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 29: the server's time, in Unix seconds, which the game's time
	/// (GlobalVars.GetServerTime) follows.
	/// </summary>
	public class SyncTimePacket : BaseNormalPacket
	{
		public SyncTimePacket() : base(29)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public int serverTime;

		public override void toRPacket(ReadStream stream)
		{
			this.serverTime = stream.ReadInt(0);
		}
	}
}
