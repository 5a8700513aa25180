namespace QuavaVan
{
	/// <summary>
	/// Locks (1) or unlocks (0) one equipment of the pack.
	/// </summary>
	public class UpdatePackItemProtectionPacket : BaseNormalPacket
	{
		private byte locked;

		private int equipmentMID;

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
			throw new MoleExceptions.InvalidStateException();
		}
	}
}
