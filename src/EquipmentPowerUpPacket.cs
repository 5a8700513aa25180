namespace QuavaVan
{
	/// <summary>
	/// Powers up one equipment with the equipment given; the reply has the same command and no body
	/// that is read.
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

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
