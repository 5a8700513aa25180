namespace QuavaVan
{
	/// <summary>
	/// Asks for the rewards of one activity that may be taken.
	/// </summary>
	public class GetActivityAvailableRewardInfoWritePacket : BaseNormalPacket
	{
		private ActivityType type;

		public GetActivityAvailableRewardInfoWritePacket(ActivityType type) : base(289)
		{
			this.type = type;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte((byte)this.type);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
