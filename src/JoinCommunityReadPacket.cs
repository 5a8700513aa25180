namespace QuavaVan
{
	/// <summary>
	/// The answer to a community join (command 109): the result, then the community joined.
	/// </summary>
	public class JoinCommunityReadPacket : BaseNormalPacket
	{
		private byte result;

		private CommunityItem community;

		public JoinCommunityReadPacket() : base(109)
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
