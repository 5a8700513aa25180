namespace QuavaVan
{
	/// <summary>
	/// The community level (command 177): its state (1 and 2 open it) and the difficulty the community
	/// plays it at (0 low, 1 mid, 2 high).
	/// </summary>
	public class GetCommunityLevelReadPacket : BaseNormalPacket
	{
		private byte state;

		private byte levelHard;

		public GetCommunityLevelReadPacket() : base(177)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.state = stream.ReadByte(0);
			this.levelHard = stream.ReadByte(0);
		}

		public int GetState()
		{
			return this.state;
		}

		public int GetLevelHard()
		{
			return this.levelHard;
		}
	}
}
