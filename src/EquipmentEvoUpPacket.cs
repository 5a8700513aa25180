namespace QuavaVan
{
	/// <summary>
	/// Evolves one equipment into another with the given materials; the reply has the same command:
	/// the evolved item (a bag sync's body) and the items used up, the one evolved among them.
	/// </summary>
	public class EquipmentEvoUpPacket : BaseNormalPacket
	{
		private int equipmentMID;

		private int evolveMID;

		private int[] materialIDs;

		public EquipmentEvoUpPacket() : base(62)
		{
		}

		public EquipmentEvoUpPacket(int equipmentMID, int evolveMID, int[] materialIDs) : base(62)
		{
			this.equipmentMID = equipmentMID;
			this.evolveMID = evolveMID;
			this.materialIDs = materialIDs;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.equipmentMID);
			stream.WriteInt(this.evolveMID);
			stream.WriteShort((short)this.materialIDs.Length);
			for (int i = 0; i < this.materialIDs.Length; i++)
				stream.WriteInt(this.materialIDs[i]);
		}

		public SyncPackDataPacket item = new SyncPackDataPacket();

		public override void toRPacket(ReadStream stream)
		{
			this.item.toRPacket(stream);
			this.materialIDs = new int[stream.ReadShort(0)];
			for (int i = 0; i < this.materialIDs.Length; i++)
				this.materialIDs[i] = stream.ReadInt(0);
		}

		public int[] GetMaterialIDs()
		{
			return this.materialIDs;
		}
	}
}
