namespace QuavaVan
{
	/// <summary>
	/// The award of a finished pet mission, read in the order PetExplorerAward takes it: the
	/// mission, the two pets, the result, mora, exp, a reserved value, the low mora, the crit exp,
	/// the time it cost, then the other items (a count, then each id and count).
	/// </summary>
	public class PetMissionGetAwardReadPacket : BaseNormalPacket
	{
		private PetExplorerAward award;

		private byte retCode;

		public PetMissionGetAwardReadPacket() : base(238)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			int missionID = stream.ReadInt(0);
			int equipmentId1 = stream.ReadInt(0);
			int equipmentId2 = stream.ReadInt(0);
			this.retCode = stream.ReadByte((byte)0);
			int mora = stream.ReadInt(0);
			int exp = stream.ReadInt(0);
			int reserved = stream.ReadInt(0);
			int lowMora = stream.ReadInt(0);
			int crit = stream.ReadInt(0);
			int cost = stream.ReadInt(0);
			short count = stream.ReadShort(0);
			short[] ids = new short[count];
			short[] counts = new short[count];
			for (int i = 0; i < count; i++)
			{
				ids[i] = stream.ReadShort(0);
				counts[i] = stream.ReadShort(0);
			}
			this.award = new PetExplorerAward(missionID, equipmentId1, equipmentId2, retCode, mora, exp, reserved, lowMora, crit, cost, ids, counts);
		}

		public PetExplorerAward GetAward()
		{
			return this.award;
		}

		/// <summary>An award given is 4 (no pet found), 5 or 6 (a pet found, or failed to be:
		/// PetExplorerAward.GetPetExistType); a lower code is the server's refusal.</summary>
		public bool IsRefused()
		{
			return this.retCode < 4;
		}
	}
}
