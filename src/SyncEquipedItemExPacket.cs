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

		/// <summary>The reply's body is written as the request's: the suit chosen, then each suit's items.</summary>
		public override void toRPacket(ReadStream stream)
		{
			this.curSuit = stream.ReadByte(0);
			int count = stream.ReadByte(0);
			for (int i = 0; i < count; i++)
			{
				byte suit = stream.ReadByte(0);
				int[] items = new int[stream.ReadByte(0)];
				for (int j = 0; j < items.Length; j++)
					items[j] = stream.ReadInt(0);
				this.afec(suit, (byte)items.Length, items);
			}
		}

		/// <summary>The suit chosen, 0 to 5.</summary>
		public int GetCurSuit()
		{
			return this.curSuit;
		}

		/// <summary>The suits read, 0 to 5, and their items, by the same index.</summary>
		public List<byte> GetSuits()
		{
			return this.suits;
		}

		public List<int[]> GetSuitItems()
		{
			return this.suitItems;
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
