/*
 * Builds the request that sends a mail (command 67): the receiver's id as an int, then the content
 * as UTF-8 bytes. It is only ever sent; reading one throws.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Sends a mail to one player.
	/// </summary>
	public class SendMailWritePacket : BaseNormalPacket
	{
		private int receiverID;

		private string content;

		public SendMailWritePacket(int receiverID, string content) : base(67)
		{
			this.receiverID = receiverID;
			this.content = content;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteInt(this.receiverID);
			stream.WriteString(ToData(this.content));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// The length set is the byte count, not the character count, so a non-ASCII character
			// adds more than 1.
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
