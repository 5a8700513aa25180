/*
 * Command 213's whole body is the pet id as one int, and FullPetSynReadPacket (214) reads the
 * reply.
 */
namespace QuavaVan
{
	/// <summary>
	/// Fully synthesizes one pet.
	/// </summary>
	public class FullPetSynWritePacket : BaseNormalPacket
	{
		private int petID;

		public FullPetSynWritePacket(int petID) : base(213)
		{
			this.petID = petID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.petID);
		}

		public override void toRPacket(ReadStream stream)
		{
			// The packet is only ever sent, so reading it throws.
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
