/*
 * Sends command 211 with the pet id as its only body; ChangeCurPetReadPacket (212) carries the
 * server's reply.
 */
namespace QuavaVan
{
	/// <summary>
	/// Makes one pet the current pet.
	/// </summary>
	public class ChangeCurPetWritePacket : BaseNormalPacket
	{
		private int petID;

		public ChangeCurPetWritePacket(int petID) : base(211)
		{
			this.petID = petID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.petID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
