namespace QuavaVan
{
	/// <summary>
	/// The head that starts every frame, in network byte order: length (2 bytes), packet type (2),
	/// work type (4), the player's id (4) and the check (8), HEAD_SIZE bytes in all.
	/// </summary>
	public class ProtocolHead
	{
		public const int HEAD_SIZE = 20;

		private const int LENGTH_OFFSET = 0;

		private const int TYPE_OFFSET = 2;

		private const int CHECK_OFFSET = 12;

		/// <summary>The player's id, written into the head of each packet sent.</summary>
		public static int aeqc;

		/// <summary>Writes the frame length into the head of a packed buffer.</summary>
		public static void aeqn(byte[] data, int maxsize, int length)
		{
			if (length < HEAD_SIZE || length > maxsize)
				throw new MoleExceptions.InvalidStateException();
			ProtocolHead.Put(data, LENGTH_OFFSET, length, 2);
		}

		/// <summary>Writes the check into the head.</summary>
		public static void aeqn(byte[] data, long check)
		{
			ProtocolHead.Put(data, CHECK_OFFSET, check, 8);
		}

		/// <summary>Returns the packet type of a received frame.</summary>
		public static int aeqn(byte[] data)
		{
			return (int)(short)ProtocolHead.Get(data, TYPE_OFFSET, 2);
		}

		/// <summary>Returns the frame length of a received frame.</summary>
		public static int arhr(byte[] data)
		{
			return (int)(ushort)ProtocolHead.Get(data, LENGTH_OFFSET, 2);
		}

		private static void Put(byte[] data, int offset, long value, int size)
		{
			for (int i = size - 1; i >= 0; i--)
			{
				data[offset + i] = (byte)value;
				value >>= 8;
			}
		}

		private static long Get(byte[] data, int offset, int size)
		{
			long value = 0L;
			for (int i = 0; i < size; i++)
				value = value << 8 | data[offset + i];
			return value;
		}
	}
}
