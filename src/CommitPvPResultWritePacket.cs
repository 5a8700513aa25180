namespace QuavaVan
{
	/// <summary>
	/// The result of a PvP fight against one player: 1 won, 2 lost.
	/// </summary>
	public class CommitPvPResultWritePacket : BaseNormalPacket
	{
		private int rivalID;

		private byte result;

		public CommitPvPResultWritePacket(int rivalID, byte result) : base(168)
		{
			this.rivalID = rivalID;
			this.result = result;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.rivalID);
			stream.WriteByte(this.result);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
