namespace QuavaVan
{
	/// <summary>
	/// Sent by the server as command 69: the current suit's 8 slots, in the order
	/// PlayerGeneralLogicV2.SetCurrentSuit takes them (costume, weapon 1 to 3, passive 1 to 3, role).
	/// </summary>
	public class SyncEquipedItemPacket : BaseNormalPacket
	{
		public SyncEquipedItemPacket() : base(69)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public int[] items = new int[8];

		public override void toRPacket(ReadStream stream)
		{
			for (int i = 0; i < this.items.Length; i++)
				this.items[i] = stream.ReadInt(0);
		}
	}
}
