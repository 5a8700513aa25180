using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// The connection server to log in at: its address and port; port 0 when there is none.
	/// </summary>
	public class GetConnSvrInfoReadPacket : BaseNormalPacket
	{
		private string address = string.Empty;

		private int port;

		public GetConnSvrInfoReadPacket() : base(6)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			VAR_DATA_STRING text = stream.ReadString(new VAR_DATA_STRING());
			this.address = new UTF8Encoding().GetString(text.GetData(), 0, text.GetLength());
			this.port = stream.ReadInt(this.port);
		}

		public string GetAddress()
		{
			return this.address;
		}

		public int GetPort()
		{
			return this.port;
		}
	}
}
