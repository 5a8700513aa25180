/*
 * Builds request 235, which PetMissionBeginReadPacket's 236 answers: the constructor keeps the
 * three ids and toSPacket writes them; the packet is send-only, so reading one throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// Sends two pets on one mission; both pets 0 stops it.
	/// </summary>
	public class PetMissionBeginWritePacket : BaseNormalPacket
	{
		private int petID1;

		private int petID2;

		private int missionID;

		public PetMissionBeginWritePacket(int petID1, int petID2, int missionID) : base(235)
		{
			this.petID1 = petID1;
			this.petID2 = petID2;
			this.missionID = missionID;
		}

		public override void toSPacket(WriteStream stream)
		{
			// Both pets go before the mission here, unlike the reply, which reads the mission
			// first.
			stream.WriteInt(this.petID1);
			stream.WriteInt(this.petID2);
			stream.WriteInt(this.missionID);
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
