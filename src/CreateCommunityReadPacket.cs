namespace QuavaVan
{
	/// <summary>
	/// The answer to a community made (command 107): the result, then the new community.
	/// </summary>
	public class CreateCommunityReadPacket : BaseNormalPacket
	{
		private byte result;

		private CommunityItem community;

		public CreateCommunityReadPacket() : base(107)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.ReadByte(0);
			if (this.result == 0)
				this.community = CommunitySuggestReadPacket.ReadCommunity(stream, stream.ReadInt(0));
		}

		/// <summary>0 when it went through; the community follows only then.</summary>
		public byte GetResult()
		{
			return this.result;
		}

		public CommunityItem GetCommunity()
		{
			return this.community;
		}
	}
}
