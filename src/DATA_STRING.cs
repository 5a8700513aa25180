/*
 * Holds a byte string of up to maxSize bytes in a buffer allocated once, with a short length.
 * GetSize counts a two-byte length prefix plus the bytes in use, and every accessor returns this
 * same buffer or length.
 */
using System;
using System.Runtime.InteropServices;

namespace QuavaVan
{
  public class DATA_STRING
  {
    public byte[] buffer;
    public int maxSize;
    public short length;

    public DATA_STRING(int maxsize)
    {
      this.length = (short) 0;
      this.maxSize = maxsize;
      this.buffer = new byte[this.maxSize];
    }

    public void SetData(byte[] data, short vlen)
    {
      // Rejects lengths over the fixed capacity. With maxSize 16, a vlen of 20 throws, and a vlen
      // of 10 copies ten bytes and leaves the rest of the buffer unchanged.
      if ((int) vlen > this.maxSize)
        throw new MoleExceptions.InvalidStateException();
      Array.Copy((Array) data, 0, (Array) this.buffer, 0, (int) vlen);
      this.length = vlen;
    }

    public int GetSize()
    {
      return Marshal.SizeOf(typeof (short)) + (int) this.length;
    }

    public int GetLength()
    {
      return (int) this.length;
    }

    public byte[] GetData()
    {
      return this.buffer;
    }

    public short Size { get { return this.length; } set { this.length = value; } }

    public byte[] Buffer { get { return this.buffer; } }

    public int MaxSize { get { return this.maxSize; } }

    public byte[] getMutableRawData() { return this.GetData(); }

    public int size() { return this.GetLength(); }

    public byte[] aret() { return this.GetData(); }

    public int adcf() { return this.GetLength(); }

  }
}
