namespace QuavaVan
{
	/// <summary>
	/// The reply to sending pets on a mission (or stopping it, with both pets 0): its result, the
	/// mission, the two pets, the seconds it takes, its success ratio (scaled by 10000) and the time
	/// bonus of a crit.
	/// </summary>
	public class PetMissionBeginReadPacket : BaseNormalPacket
	{
		private byte retCode;

		private int missionID;

		private int petID1;

		private int petID2;

		private int cost;

		private int successRatio;

		private int critBonus;

		public PetMissionBeginReadPacket() : base(236)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.retCode = stream.ReadByte(this.retCode);
			this.missionID = stream.ReadInt(this.missionID);
			this.petID1 = stream.ReadInt(this.petID1);
			this.petID2 = stream.ReadInt(this.petID2);
			this.cost = stream.ReadInt(this.cost);
			this.successRatio = stream.ReadInt(this.successRatio);
			this.critBonus = stream.ReadInt(this.critBonus);
		}

		public byte GetRetCode()
		{
			return this.retCode;
		}

		public int GetMissionID()
		{
			return this.missionID;
		}

		public int GetPetID1()
		{
			return this.petID1;
		}

		public int GetPetID2()
		{
			return this.petID2;
		}

		public int GetCost()
		{
			return this.cost;
		}

		public float GetSuccessRatio()
		{
			return this.successRatio / 10000f;
		}

		public int GetCritBonus()
		{
			return this.critBonus;
		}
	}
}
