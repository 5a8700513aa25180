namespace QuavaVan
{
	/// <summary>
	/// The one-byte write, and the other names the packets write under, each handing on to the
	/// write written in ProtoBaseBuf.cs.
	/// </summary>
	public partial class WriteStream
	{
		private void WriteChar(byte val)
		{
			if (_offset + 1 > _bufferLen)
				throw new MoleExceptions.InvalidStateException();
			_buffer[_offset++] = val;
		}

		public void pushUInt8(byte val) { WriteByte(val); }

		public void pushInt16(short val) { WriteShort(val); }

		public void pushInt32(int val) { WriteInt(val); }

		public void agaa(byte val) { WriteByte(val); }

		public void agaa(short val) { WriteShort(val); }

		public void agaa(int val) { WriteInt(val); }

		public void agaa(long val) { WriteLong(val); }

		public void afzz(DATA_STRING val) { WriteString(val); }

	}
}
