namespace QuavaVan
{
	/// <summary>
	/// Takes the score reward of one number in one kind of ranking.
	/// </summary>
	public class FetchScoreRewardWritePacket : BaseNormalPacket
	{
		private ScoreRewardType type;

		private int no;

		public FetchScoreRewardWritePacket(ScoreRewardType type, int no) : base(306)
		{
			this.type = type;
			this.no = no;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte((byte)this.type);
			stream.WriteInt(this.no);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
