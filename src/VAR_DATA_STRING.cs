/*
 * Stores a reference to the caller's byte array together with a short length, without copying the
 * array or checking the length against it. GetSize adds the two-byte prefix, so a length of 5
 * gives 7; UpdateText is another route into SetData.
 */
using System.Runtime.InteropServices;

namespace QuavaVan
{
  public class VAR_DATA_STRING
  {
    public short length;
    public byte[] data;

    public VAR_DATA_STRING()
    {
      this.length = (short) 0;
      this.data = (byte[]) null;
    }

    public void SetData(byte[] data, short vlen)
    {
      this.data = data;
      this.length = vlen;
    }

    public int GetSize()
    {
      return Marshal.SizeOf(typeof (short)) + (int) this.length;
    }

    public byte[] GetData()
    {
      return this.data;
    }

    public short GetLength()
    {
      return this.length;
    }

    public short Size { get { return this.length; } }

    public byte[] Text { get { return this.data; } }

    public void UpdateText(byte[] data, short vlen) { this.SetData(data, vlen); }
  }
}
