namespace QuavaVan
{
	/// <summary>
	/// The answer to the community dismissed (command 118): its result, 0 when it is gone.
	/// </summary>
	public class DismissCommunityReadPacket : BaseNormalPacket
	{
		private byte result;

		public DismissCommunityReadPacket() : base(118)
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
