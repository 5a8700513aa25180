namespace QuavaVan
{
	/// <summary>
	/// The answer to leaving the community (command 114): its result, 0 when the player left.
	/// </summary>
	public class QuitCommunityReadPacket : BaseNormalPacket
	{
		private byte result;

		public QuitCommunityReadPacket() : base(114)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
		}

		public byte GetResult()
		{
			return this.result;
		}
	}
}
