namespace QuavaVan
{
	/// <summary>
	/// The answer to the community's settings changed (command 124): the result, then the community as it
	/// now is.
	/// </summary>
	public class SetupCommunityReadPacket : BaseNormalPacket
	{
		private byte result;

		private CommunityItem community;

		public SetupCommunityReadPacket() : base(124)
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
