namespace QuavaVan
{
	/// <summary>
	/// Hands the community's lead to one member.
	/// </summary>
	public class SetLeaderWritePacket : BaseNormalPacket
	{
		private int memberID;

		public SetLeaderWritePacket(int memberID) : base(121)
		{
			this.memberID = memberID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.memberID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
