/*
 * Send-only packet of code 237 whose whole body is the mission id, written as one int.
 */
namespace QuavaVan
{
	/// <summary>
	/// Takes the award of one pet mission.
	/// </summary>
	public class PetMissionGetAwardWritePacket : BaseNormalPacket
	{
		private int missionID;

		public PetMissionGetAwardWritePacket(int missionID) : base(237)
		{
			this.missionID = missionID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.missionID);
		}

		public override void toRPacket(ReadStream stream)
		{
			// Only sent, never read, so decoding it as incoming throws.
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
