/*
 * Sends one chat line as command 83: toSPacket wraps the text's UTF-8 bytes with their length, and
 * toRPacket throws, since this packet only goes out.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// One chat message to the chat room.
	/// </summary>
	public class ChatMessageWritePacket : BaseNormalPacket
	{
		private string message;

		public ChatMessageWritePacket(string message) : base(83)
		{
			this.message = message;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.message));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			// The length counts bytes, not characters: "héllo" is 6.
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
