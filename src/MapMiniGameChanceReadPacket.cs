namespace QuavaVan
{
	/// <summary>
	/// The player's mini game chances, sent by the server as command 163: the chances left (the
	/// effective hits that let a mini game start) and when the last one was received (server
	/// seconds).
	/// </summary>
	public class MapMiniGameChanceReadPacket : BaseNormalPacket
	{
		private int chance;

		private int lastReceiveTime;

		public MapMiniGameChanceReadPacket() : base(163)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.chance = stream.ReadInt(this.chance);
			this.lastReceiveTime = stream.ReadInt(this.lastReceiveTime);
		}

		public int GetChance()
		{
			return this.chance;
		}

		public int GetLastReceiveTime()
		{
			return this.lastReceiveTime;
		}
	}
}
