namespace QuavaVan
{
	/// <summary>
	/// The one-byte read, and the other names the packets read under, each handing on to the read
	/// written in ProtoBaseBuf.cs.
	/// </summary>
	public partial class ReadStream
	{
		public byte ReadByte()
		{
			if (_offset + 1 > _bufferLen)
				throw new MoleExceptions.InvalidStateException();
			return _buffer[_offset++];
		}

		public byte readUInt8(byte defaultValue) { return ReadByte(defaultValue); }

		public short readUInt8(short defaultValue, short maxValue) { return ReadByte((byte)defaultValue, maxValue); }

		public short readInt16(short defaultValue) { return ReadShort(defaultValue); }

		public short readUInt16(short defaultValue, short maxValue) { return ReadShort(defaultValue, maxValue); }

		public int readInt32(int defaultValue) { return ReadInt(defaultValue); }

		public long readInt64(long defaultValue) { return ReadLong(defaultValue); }

		public DATA_STRING readDataString(DATA_STRING defaultValue) { return ReadString(defaultValue); }

		public short ReadInt16(short defaultValue) { return ReadShort(defaultValue); }

		public int ReadInt32(int defaultValue) { return ReadInt(defaultValue); }

		public DATA_STRING ReadDatastring(DATA_STRING defaultValue) { return ReadString(defaultValue); }

		public byte afzq(byte defaultValue) { return ReadByte(defaultValue); }

		public byte afzq(byte defaultValue, short maxValue) { return ReadByte(defaultValue, maxValue); }

		public DATA_STRING afzu(DATA_STRING defaultValue) { return ReadString(defaultValue); }

		/// <summary>A string as the packets write it (length, then UTF-8 bytes), as text.</summary>
		public string ReadText()
		{
			VAR_DATA_STRING text = ReadString(new VAR_DATA_STRING());
			return new System.Text.UTF8Encoding().GetString(text.GetData(), 0, text.GetLength());
		}
	}
}
