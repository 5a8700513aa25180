/*
 * Asks to join a community as command 108, with its id as one int. Command 109 answers with the
 * community only when its result is 0.
 */
namespace QuavaVan
{
	/// <summary>
	/// Asks to join one community.
	/// </summary>
	public class JoinCommunityWritePacket : BaseNormalPacket
	{
		private int communityID;

		public JoinCommunityWritePacket(int communityID) : base(108)
		{
			this.communityID = communityID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.communityID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
