namespace QuavaVan
{
	/// <summary>
	/// Locks (1) or unlocks (0) one equipment of the pack; the reply has the same command and body.
	/// </summary>
	public class UpdatePackItemProtectionPacket : BaseNormalPacket
	{
		private byte locked;

		private int equipmentMID;

		public UpdatePackItemProtectionPacket() : base(313)
		{
		}

		public UpdatePackItemProtectionPacket(byte locked, int equipmentMID) : base(313)
		{
			this.locked = locked;
			this.equipmentMID = equipmentMID;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.locked);
			stream.WriteInt(this.equipmentMID);
		}

		public override void toRPacket(ReadStream stream)
		{
			this.locked = stream.ReadByte(0);
			this.equipmentMID = stream.ReadInt(0);
		}

		public bool IsLocked()
		{
			return this.locked != 0;
		}

		public int GetEquipmentUID()
		{
			return this.equipmentMID;
		}
	}
}
