using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Sells the pack items added, at most MAX_ITEM_COUNT; the reply has the same command and names
	/// the items sold, as the request lists them, and the soft coins the player then holds.
	/// </summary>
	public class SellPackItemPacket : BaseNormalPacket
	{
		private const int MAX_ITEM_COUNT = 400;

		private List<int> itemIDs = new List<int>();

		public SellPackItemPacket() : base(304)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort((short)this.itemIDs.Count);
			for (int i = 0; i < this.itemIDs.Count; i++)
				stream.WriteInt(this.itemIDs[i]);
		}

		private int softCoin;

		public override void toRPacket(ReadStream stream)
		{
			int count = stream.ReadShort(0, MAX_ITEM_COUNT);
			for (int i = 0; i < count; i++)
				this.itemIDs.Add(stream.ReadInt(0));
			this.softCoin = stream.ReadInt(0);
		}

		public List<int> GetItemIDs()
		{
			return this.itemIDs;
		}

		public int GetSoftCoin()
		{
			return this.softCoin;
		}

		/// <summary>Ids past MAX_ITEM_COUNT are dropped.</summary>
		public void AddItemID(int itemID)
		{
			if (this.itemIDs.Count < MAX_ITEM_COUNT)
				this.itemIDs.Add(itemID);
		}
	}
}
