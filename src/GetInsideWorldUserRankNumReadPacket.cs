namespace QuavaVan
{
	/// <summary>
	/// The player's inside world rank and the number of ranked players, which the server sends as
	/// command 243, as it sends the other events' own ranks.
	/// </summary>
	public class GetInsideWorldUserRankNumReadPacket : BaseNormalPacket
	{
		private int rank;

		private int totalNum;

		public GetInsideWorldUserRankNumReadPacket() : base(243)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.rank = stream.ReadInt(this.rank);
			this.totalNum = stream.ReadInt(this.totalNum);
		}

		public int Rank
		{
			get { return this.rank; }
		}

		public int TotalNum
		{
			get { return this.totalNum; }
		}
	}
}
