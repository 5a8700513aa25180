namespace QuavaVan
{
	/// <summary>
	/// The answer to the community level's difficulty set (command 181): its result, 0 when done, and the
	/// difficulty, as SetCommunityLevelHardWritePacket wrote it.
	/// </summary>
	public class SetCommunityLevelHardReadPacket : BaseNormalPacket
	{
		private byte result;

		private byte levelHard;

		public SetCommunityLevelHardReadPacket() : base(181)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			this.levelHard = stream.ReadByte(0);
		}

		public byte GetResult()
		{
			return this.result;
		}

		public int GetLevelHard()
		{
			return this.levelHard;
		}
	}
}
