namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 155: the power-up event (PowerUpEventGeneralLogic): whether its
	/// double-star materials can be used, its hint's text id and its end, in Unix seconds.
	/// </summary>
	public class PowerUpEventReadPacket : BaseNormalPacket
	{
		public PowerUpEventReadPacket() : base(155)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public bool doubleStarUsable;

		public int hintTextId;

		public int endTime;

		public override void toRPacket(ReadStream stream)
		{
			this.doubleStarUsable = stream.ReadByte(0) != 0;
			this.hintTextId = stream.ReadInt(0);
			this.endTime = stream.ReadInt(0);
		}
	}
}
