using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// A GM command typed in the debugger; the reply has the same command and no body that is read.
	/// </summary>
	public class GMTalkPacket : BaseNormalPacket
	{
		private string text;

		public GMTalkPacket() : base(58)
		{
		}

		public GMTalkPacket(string text) : base(58)
		{
			this.text = text;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.text));
		}

		public override void toRPacket(ReadStream stream)
		{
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
