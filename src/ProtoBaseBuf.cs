/*
 * Encodes and decodes a binary message format over caller-supplied byte arrays. Each stream keeps
 * an _offset cursor that advances by the size of every field, and any read or write that would
 * pass _bufferLen throws InvalidStateException. Integers written by WriteShort, WriteInt and
 * WriteLong, and read by the overloads taking a default value, are big-endian. Strings carry a
 * two-byte length prefix in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace QuavaVan
{
  public partial class ReadStream
  {
    protected byte[] _buffer;
    protected uint _bufferLen;
    protected uint _offset;

    /// <summary>
    /// bufLen, not the array length, bounds every read.
    /// </summary>
    public ReadStream(byte[] buf, uint bufLen)
    {
      _buffer = buf;
      _bufferLen = bufLen;
      _offset = 0;
    }

    public void SetBuffer(byte[] buf, uint bufLen)
    {
      _buffer = buf;
      _bufferLen = bufLen;
      _offset = 0;
    }

    public byte ReadByte(byte defaultValue)
    {
      defaultValue = ReadByte();

      return defaultValue;
    }

    /// <summary>
    /// Clamps only from above: 200 with maxValue 100 becomes 100.
    /// </summary>
    public byte ReadByte(byte defaultValue, short maxValue)
    {
      defaultValue = ReadByte();

      if (defaultValue > maxValue)
        defaultValue = (byte)maxValue;

      return defaultValue;
    }

    public short ReadShort()
    {
      // Throws before moving the cursor, so _offset is unchanged on failure.
      if (_offset + Marshal.SizeOf(typeof(short)) > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      // BitConverter uses host order; wire data should go through the converting overloads below.
      short ret = (short)BitConverter.ToUInt16(_buffer, (int)_offset);
      _offset += (uint)Marshal.SizeOf(typeof(short));

      return ret;
    }

    /// <summary>
    /// The argument only selects this overload; the result comes wholly from the buffer, its bytes
    /// taken as big-endian, so 00 2A gives 42.
    /// </summary>
    public short ReadShort(short defaultValue)
    {
      defaultValue = System.Net.IPAddress.NetworkToHostOrder(ReadShort());

      return defaultValue;
    }

    public short ReadShort(short defaultValue, int maxValue)
    {
      defaultValue = System.Net.IPAddress.NetworkToHostOrder(ReadShort());

      if (defaultValue > maxValue)
        defaultValue = (short)maxValue;

      return defaultValue;
    }

    public int ReadInt()
    {
      {
        if (_offset + Marshal.SizeOf(typeof(int)) > _bufferLen)
          throw new MoleExceptions.InvalidStateException();
        uint tmpResult = BitConverter.ToUInt32(_buffer, (int)_offset);
        int ret = (int)tmpResult;
        _offset += (uint)Marshal.SizeOf(typeof(int));

        return ret;
      }
    }

    public int ReadInt(int defaultValue)
    {
      defaultValue = System.Net.IPAddress.NetworkToHostOrder(ReadInt());

      return defaultValue;
    }

    /// <summary>
    /// Values above maxValue are clamped, e.g. 250 with max 100 gives 100; negatives pass
    /// unchanged.
    /// </summary>
    public int ReadInt(int defaultValue, int maxValue)
    {
      defaultValue = System.Net.IPAddress.NetworkToHostOrder(ReadInt());

      if (defaultValue > maxValue)
        defaultValue = maxValue;

      return defaultValue;
    }

    public long ReadLong()
    {
      {
        if (_offset + Marshal.SizeOf(typeof(long)) > _bufferLen)
          throw new MoleExceptions.InvalidStateException();
        ulong tmpResult = BitConverter.ToUInt64(_buffer, (int)_offset);
        long ret = (long)tmpResult;
        _offset += (uint)Marshal.SizeOf(typeof(long));

        return ret;
      }
    }

    public long ReadLong(long defaultValue)
    {
      defaultValue = System.Net.IPAddress.NetworkToHostOrder(ReadLong());

      return defaultValue;
    }

    public DATA_STRING ReadString(DATA_STRING defaultValue)
    {
      // The prefix is consumed before the checks, so a throw leaves _offset two bytes on. Example:
      // 00 05 and five bytes set Size to 5 and advance seven bytes.
      short strSize = System.Net.IPAddress.NetworkToHostOrder(ReadShort());
      if (strSize > defaultValue.MaxSize || _offset + strSize > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      Array.Copy(_buffer, (long)_offset, defaultValue.Buffer, 0, (long)strSize);
      defaultValue.Size = strSize;
      _offset += (uint)strSize;

      return defaultValue;
    }

    /// <summary>
    /// Here the length is bounded only by the data left, and the text goes into a new array.
    /// </summary>
    public VAR_DATA_STRING ReadString(VAR_DATA_STRING defaultValue)
    {
      short strSize = System.Net.IPAddress.NetworkToHostOrder(ReadShort());
      if (_offset + strSize > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      byte[] dest = new byte[strSize];
      Array.Copy(_buffer, (long)_offset, dest, 0, (long)strSize);
      defaultValue.UpdateText(dest, strSize);
      _offset += (uint)strSize;

      return defaultValue;
    }

    public uint GetBufferLen()
    {
      return _bufferLen;
    }

    public byte[] GetBuffer()
    {
      return _buffer;
    }
  }

  public partial class WriteStream
  {
    protected byte[] _buffer;
    protected uint _bufferLen;
    protected uint _offset;

    public WriteStream(byte[] buf, uint bufLen)
    {
      _buffer = buf;
      _bufferLen = bufLen;
      _offset = 0;
    }

    /// <summary>
    /// Rewinds without clearing, so old bytes stay until overwritten.
    /// </summary>
    public void Reset()
    {
      _offset = 0;
    }

    public byte[] GetBuffer()
    {
      return _buffer;
    }

    /// <summary>
    /// Bytes written so far, not capacity, unlike ReadStream: after WriteInt and WriteShort it is
    /// 6.
    /// </summary>
    public uint GetBufferLen()
    {
      return _offset;
    }

    public void WriteByte(byte val)
    {
      WriteChar(val);
    }

    public void WriteByte(byte val, byte limit)
    {
      if (val > limit)
        val = limit;

      WriteChar(val);
    }

    /// <summary>
    /// BitConverter emits host order, so the typed writers convert to network order before calling
    /// here, giving big-endian bytes on any host.
    /// </summary>
    private void WriteChar(short val)
    {
      if (_offset + Marshal.SizeOf(val) > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      byte[] valBuf;
      valBuf = BitConverter.GetBytes(val);
      valBuf.CopyTo(_buffer, (int)_offset);
      _offset += (uint)Marshal.SizeOf(val);
    }

    public void WriteShort(short val)
    {
      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val));
    }

    public void WriteShort(short val, short limit)
    {
      if (val > limit)
        val = limit;

      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val));
    }

    private void WriteChar(int val)
    {
      if (_offset + Marshal.SizeOf(val) > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      byte[] valBuf;
      valBuf = BitConverter.GetBytes(val);
      valBuf.CopyTo(_buffer, (int)_offset);
      _offset += (uint)Marshal.SizeOf(val);
    }

    public void WriteInt(int val)
    {
      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val));
    }

    public void WriteInt(int val, int limit)
    {
      if (val > limit)
        val = limit;

      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val));
    }

    private void WriteChar(long val)
    {
      if (_offset + Marshal.SizeOf(val) > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      byte[] valBuf;
      valBuf = BitConverter.GetBytes(val);
      valBuf.CopyTo(_buffer, (int)_offset);
      _offset += (uint)Marshal.SizeOf(val);
    }

    public void WriteLong(long val)
    {
      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val));
    }
    public void WriteString(DATA_STRING val)
    {
      // The payload check comes after the prefix is written, so an oversized payload throws with
      // the prefix already in the buffer.
      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val.Size));

      if (_offset + val.Size > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      Array.Copy(val.Buffer, 0, _buffer, (long)_offset, (long)val.Size);
      _offset += (uint)val.Size;
    }

    public void WriteString(VAR_DATA_STRING val)
    {
      WriteChar(System.Net.IPAddress.HostToNetworkOrder(val.Size));
      // Empty text writes only the length prefix.
      if (val.Size == 0)
        return;
      if (_offset + val.Size > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      Array.Copy(val.Text, 0, _buffer, (long)_offset, (long)val.Size);
      _offset += (uint)val.Size;
    }

    /// <summary>
    /// Raw copy with no length prefix, so the length is not recorded in the stream.
    /// </summary>
    public void WriteBytes(byte[] val)
    {
      if (_offset + (uint)val.Length > _bufferLen)
        throw new MoleExceptions.InvalidStateException();

      Array.Copy(val, 0, _buffer, (long)_offset, (long)val.Length);
      _offset += (uint)val.Length;
    }

    public static uint GetByteStreamLength(byte[] text)
    {
      if (text != null)
      {
        // Length plus the two-byte prefix plus one, e.g. 10 bytes give 13; null gives 0.
        uint len = (uint)(text.Length + Marshal.SizeOf(typeof(short)) + 1);
        return len;
      }
      else
        return 0;
    }
  }
}
