using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// Sells the pack items added, at most MAX_ITEM_COUNT; the reply has the same command.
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

		public override void toRPacket(ReadStream stream)
		{
		}

		/// <summary>Ids past MAX_ITEM_COUNT are dropped.</summary>
		public void AddItemID(int itemID)
		{
			if (this.itemIDs.Count < MAX_ITEM_COUNT)
				this.itemIDs.Add(itemID);
		}
	}
}
