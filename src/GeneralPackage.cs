/*
 * Wraps one packet and runs it against a stream over a caller's buffer. Pack passes a WriteStream
 * to the packet's adhi, hands the written buffer and its length to ProtocolHead.aeqn, and returns
 * that length. Unpack passes a ReadStream to adhi and returns 1. Both return -1 when the buffer is
 * null, maxsize is not positive, the packet is null, or any step throws; a throw is logged.
 */
using ZYZ.SystemEx.NetEx.SocketsEx;

namespace QuavaVan
{
  public class GeneralPackage
  {
    private BaseNormalPacket packet;

    public GeneralPackage(BaseNormalPacket pack)
    {
      this.packet = pack;
    }

    public int Pack(byte[] data, int maxsize)
    {
      try
      {
        if (data != null && maxsize > 0 && this.packet != null)
        {
          WriteStream FStream = new WriteStream(data, (uint) maxsize);
          this.packet.adhi(FStream);
          ProtocolHead.aeqn(FStream.GetBuffer(), maxsize, (int) FStream.GetBufferLen());
          return (int) FStream.GetBufferLen();
        }
      }
      catch (System.Exception ex)
      {
        SuperDebug.LogError(SuperDebug.SECTION.DEFAULT, "Pack data error: " + (object) ex);
      }
      return -1;
    }

    public int Unpack(byte[] data, int maxsize)
    {
      try
      {
        if (data != null && maxsize > 0 && this.packet != null)
        {
          ReadStream FStream = new ReadStream(data, (uint) maxsize);
          this.packet.adhi(FStream);
          return 1;
        }
      }
      catch (System.Exception ex)
      {
        SuperDebug.LogError(SuperDebug.SECTION.NETWORK, ex.Message + "\n" + ex.StackTrace);
      }
      return -1;
    }
  }
}
