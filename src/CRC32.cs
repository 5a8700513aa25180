namespace QuavaVan
{
	/// <summary>
	/// The CRC-32 (polynomial 0xEDB88320) that stamps and checks each packet: the register starts at
	/// the seed and the result is its complement.
	/// </summary>
	public static class CRC32
	{
		private static readonly uint[] Table = CRC32.MakeTable();

		public static uint Compute(byte[] data, int length)
		{
			return CRC32.Compute(uint.MaxValue, data, length);
		}

		public static uint Compute(uint seed, byte[] data, int length)
		{
			uint crc = seed;
			for (int i = 0; i < length; i++)
				crc = CRC32.Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			return ~crc;
		}

		private static uint[] MakeTable()
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint entry = i;
				for (int j = 0; j < 8; j++)
					entry = (entry & 1) != 0 ? 0xEDB88320u ^ (entry >> 1) : entry >> 1;
				table[i] = entry;
			}
			return table;
		}
	}
}
