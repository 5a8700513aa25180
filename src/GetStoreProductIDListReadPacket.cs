/*
 * Reads a short count of products, each as three length-prefixed UTF-8 strings followed by seven
 * ints, and builds one StoreItem per product plus a parallel list holding its product id at the
 * same index. The protected constructor lets a subclass read the same layout under its own
 * command, as GetNewStoreProductIDListReadPacket does with 265.
 */
using System.Collections.Generic;
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// The store's products: a count, then each product's id, name and price text and the seven
	/// numbers StoreItem keeps (amounts and bonuses).
	/// </summary>
	public class GetStoreProductIDListReadPacket : BaseNormalPacket
	{
		private List<StoreItem> storeItems;

		private List<string> productIDs;

		public GetStoreProductIDListReadPacket() : base(76)
		{
		}

		protected GetStoreProductIDListReadPacket(int cmdType) : base(cmdType)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			short count = stream.ReadShort(0);
			this.storeItems = new List<StoreItem>();
			this.productIDs = new List<string>();
			for (int i = 0; i < count; i++)
			{
				string productID = GetStoreProductIDListReadPacket.ReadText(stream);
				string name = GetStoreProductIDListReadPacket.ReadText(stream);
				string price = GetStoreProductIDListReadPacket.ReadText(stream);
				// The seven ints go in order to StoreItem's last seven constructor arguments; if
				// this count changed, every later product in the packet would be read from the
				// wrong bytes.
				int[] values = new int[7];
				for (int j = 0; j < values.Length; j++)
					values[j] = stream.ReadInt(0);
				this.storeItems.Add(new StoreItem(productID, name, price, values[0], values[1], values[2], values[3], values[4], values[5], values[6]));
				this.productIDs.Add(productID);
			}
		}

		/// <summary>
		/// Decodes only the first GetLength bytes of the returned buffer as UTF-8; it is internal,
		/// so other packets in the assembly can read text the same way.
		/// </summary>
		internal static string ReadText(ReadStream stream)
		{
			VAR_DATA_STRING text = stream.ReadString(new VAR_DATA_STRING());
			return new UTF8Encoding().GetString(text.GetData(), 0, text.GetLength());
		}

		public List<StoreItem> GetStoreItems()
		{
			return this.storeItems;
		}

		public List<string> GetProductIDs()
		{
			return this.productIDs;
		}
	}
}
