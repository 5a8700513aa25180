using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Asks which connection server to log in at, for the player's uuid (empty when not logging in) and
	/// the sales channel. It goes out under the reply's command, 6, which the manager lets through before
	/// the connection server is known and the player logged in.
	/// </summary>
	public class GetConnSvrInfoWritePacket : BaseNormalPacket
	{
		private string uuid;

		private string spInfo;

		public GetConnSvrInfoWritePacket(string uuid, string spInfo) : base(6)
		{
			this.uuid = uuid;
			this.spInfo = spInfo;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.uuid));
			stream.WriteString(ToData(this.spInfo));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
