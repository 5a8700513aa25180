namespace QuavaVan
{
	/// <summary>
	/// The server's check of a purchase receipt, in the order BankGeneralLogicV2.ProcStoreBuyMessage
	/// takes it: the result and item (kind in the top four bits, price tier and amount below), the
	/// item's name, the points and billing it brings, the heroes it gives and their cures.
	/// </summary>
	public class IAPReceiptReadPacket : BaseNormalPacket
	{
		private int itemId;

		private string itemName;

		private int point;

		private int billing;

		private int[] heroIDs;

		private byte[] cures;

		public IAPReceiptReadPacket() : base(73)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.itemId = stream.ReadInt(this.itemId);
			this.itemName = GetStoreProductIDListReadPacket.ReadText(stream);
			this.point = stream.ReadInt(this.point);
			this.billing = stream.ReadInt(this.billing);
			this.heroIDs = new int[stream.ReadShort(0)];
			for (int i = 0; i < this.heroIDs.Length; i++)
				this.heroIDs[i] = stream.ReadInt(0);
			this.cures = new byte[stream.ReadShort(0)];
			for (int i = 0; i < this.cures.Length; i++)
				this.cures[i] = stream.ReadByte((byte)0);
		}

		public int GetItemId()
		{
			return this.itemId;
		}

		public string GetItemName()
		{
			return this.itemName;
		}

		public int GetPoint()
		{
			return this.point;
		}

		public int GetBilling()
		{
			return this.billing;
		}

		public int[] GetHeroIDs()
		{
			return this.heroIDs;
		}

		public byte[] GetCures()
		{
			return this.cures;
		}
	}
}
