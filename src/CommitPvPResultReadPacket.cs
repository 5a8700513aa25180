namespace QuavaVan
{
	/// <summary>
	/// The reply to CommitPvPResultWritePacket (168), sent by the server as command 169: the
	/// committed fight as the log holds it.
	/// </summary>
	public class CommitPvPResultReadPacket : BaseNormalPacket
	{
		private PvPLogItem fight;

		public CommitPvPResultReadPacket() : base(169)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.fight = PvPLogItem.Read(stream);
		}

		public PvPLogItem GetFight()
		{
			return this.fight;
		}
	}
}
