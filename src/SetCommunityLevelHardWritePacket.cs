namespace QuavaVan
{
	/// <summary>
	/// Sets the community's level difficulty (0 low, 1 mid, 2 high); the server answers with
	/// command 181.
	/// </summary>
	public class SetCommunityLevelHardWritePacket : BaseNormalPacket
	{
		private byte levelHard;

		public SetCommunityLevelHardWritePacket(int levelHard) : base(180)
		{
			this.levelHard = (byte)levelHard;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.levelHard);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
