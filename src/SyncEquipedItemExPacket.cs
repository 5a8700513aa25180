using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The suit chosen (0 to 5) and the items of each suit changed, 8 slots a suit; the reply has the
	/// same command.
	/// </summary>
	public class SyncEquipedItemExPacket : BaseNormalPacket
	{
		private byte curSuit;

		private List<byte> suits = new List<byte>();

		private List<int[]> suitItems = new List<int[]>();

		public SyncEquipedItemExPacket() : base(141)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.curSuit);
			stream.WriteByte((byte)this.suits.Count);
			for (int i = 0; i < this.suits.Count; i++)
			{
				stream.WriteByte(this.suits[i]);
				stream.WriteByte((byte)this.suitItems[i].Length);
				for (int j = 0; j < this.suitItems[i].Length; j++)
					stream.WriteInt(this.suitItems[i][j]);
			}
		}

		public override void toRPacket(ReadStream stream)
		{
		}

		/// <summary>Chooses the suit, 0 to 5.</summary>
		public void afec(int suit)
		{
			this.curSuit = (byte)suit;
		}

		/// <summary>Adds the items of one suit; a suit added twice is sent with its last items.</summary>
		public void afec(byte suit, byte count, int[] itemIDs)
		{
			int[] items = new int[count];
			System.Array.Copy(itemIDs, items, System.Math.Min(count, itemIDs.Length));
			int index = this.suits.IndexOf(suit);
			if (index >= 0)
			{
				this.suitItems[index] = items;
				return;
			}
			this.suits.Add(suit);
			this.suitItems.Add(items);
		}

		/// <summary>The number of suits whose items changed.</summary>
		public int arin()
		{
			return this.suits.Count;
		}
	}
}
