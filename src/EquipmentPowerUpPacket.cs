namespace QuavaVan
{
	/// <summary>
	/// Powers up one equipment with the equipment given; the reply has the same command: the item
	/// powered up, how well it went (0 normal to 3 high, as the power-up page's animation shows it),
	/// the item as it now is (a bag sync's body) and the materials used up.
	/// </summary>
	public class EquipmentPowerUpPacket : BaseNormalPacket
	{
		private int equipmentUID;

		private int[] materialIDs;

		public EquipmentPowerUpPacket() : base(61)
		{
		}

		public EquipmentPowerUpPacket(int equipmentUID, int[] materialIDs) : base(61)
		{
			this.equipmentUID = equipmentUID;
			this.materialIDs = materialIDs;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.equipmentUID);
			stream.WriteShort((short)this.materialIDs.Length);
			for (int i = 0; i < this.materialIDs.Length; i++)
				stream.WriteInt(this.materialIDs[i]);
		}

		public byte expAddRatioType;

		public SyncPackDataPacket item = new SyncPackDataPacket();

		public override void toRPacket(ReadStream stream)
		{
			this.equipmentUID = stream.ReadInt(0);
			this.expAddRatioType = stream.ReadByte(0);
			this.item.toRPacket(stream);
			this.materialIDs = new int[stream.ReadShort(0)];
			for (int i = 0; i < this.materialIDs.Length; i++)
				this.materialIDs[i] = stream.ReadInt(0);
		}

		public int GetEquipmentUID()
		{
			return this.equipmentUID;
		}

		public int[] GetMaterialIDs()
		{
			return this.materialIDs;
		}
	}
}
