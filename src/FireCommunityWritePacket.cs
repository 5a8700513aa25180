/*
 * Command 115's whole body is the member id, written as one int.
 */
namespace QuavaVan
{
	/// <summary>
	/// Dismisses one member from the community.
	/// </summary>
	public class FireCommunityWritePacket : BaseNormalPacket
	{
		private int memberID;

		public FireCommunityWritePacket(int memberID) : base(115)
		{
			this.memberID = memberID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.memberID);
		}

		public override void toRPacket(ReadStream stream)
		{
			// The packet is only ever sent, so reading it as a reply throws.
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
