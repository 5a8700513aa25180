/*
 * Collects up to five entries, each a type, an identifier and a point value, for an outgoing
 * packet (base code 85). Entries go in through AddEntry (alias adfc), and IsFull reports when the
 * fifth slot is taken. toSPacket writes the count and then, for each entry, the string, the type
 * byte and the points, in that order. Reading this packet throws.
 */
using System.Text;

namespace QuavaVan
{
	public class AddAdPointsWritePacket : BaseNormalPacket
	{
		private const byte MaxIdLength = 40;

		private const byte MaxCount = 5;

		private byte count;

		private DATA_STRING[] adIds;

		private byte[] adTypes;

		private short[] points;

		public AddAdPointsWritePacket() : base(85)
		{
			this.adIds = new DATA_STRING[5];
			this.adTypes = new byte[5];
			this.points = new short[5];
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.agaa(this.count);
			for (int i = 0; i < (int)this.count; i++)
			{
				stream.afzz(this.adIds[i]);
				stream.agaa(this.adTypes[i]);
				stream.agaa(this.points[i]);
			}
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public void AddEntry(byte adType, string adId, short point)
		{
			// Empty ids, zero points and entries beyond the fifth are ignored without error; for
			// example, a sixth call leaves count at 5.
			if (adId.Length == 0 || point == 0 || this.count >= 5)
			{
				return;
			}
			UTF8Encoding uTF8Encoding = new UTF8Encoding();
			byte[] bytes = uTF8Encoding.GetBytes(adId);
			this.adIds[(int)this.count] = new DATA_STRING(40);
			this.adIds[(int)this.count].SetData(bytes, (short)bytes.Length);
			this.adTypes[(int)this.count] = adType;
			this.points[(int)this.count] = point;
			this.count += 1;
		}

		public bool IsFull()
		{
			return this.count >= 5;
		}

		public void adfc(byte adType, string adId, short point)
		{
			this.AddEntry(adType, adId, point);
		}

		public bool adfc()
		{
			return this.IsFull();
		}
	}
}
