namespace QuavaVan
{
	/// <summary>
	/// The answer to the community's award taken (command 136): its result, 0 when it was taken.
	/// </summary>
	public class GetCommunityAwardReadPacket : BaseNormalPacket
	{
		private byte result;

		public GetCommunityAwardReadPacket() : base(136)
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
