/*
 * Sends the number under command 104 as one 64-bit long; the packet is only written, and reading
 * it as a reply throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// Binds a phone number.
	/// </summary>
	public class SyncPhoneNumWritePacket : BaseNormalPacket
	{
		private long phoneNum;

		public SyncPhoneNumWritePacket(long phoneNum) : base(104)
		{
			this.phoneNum = phoneNum;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteLong(this.phoneNum);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
