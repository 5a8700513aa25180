/*
 * Serializes a receipt to verify as command 72: the server id as a short, then the receipt as
 * UTF-8 bytes with their byte count. The packet is only ever written, and reading it throws.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// A store receipt to verify, with the server it was bought on.
	/// </summary>
	public class GoogleReceiptWritePacket : BaseNormalPacket
	{
		private short serverID;

		private string receipt;

		public GoogleReceiptWritePacket(short serverID, string receipt) : base(72)
		{
			this.serverID = serverID;
			this.receipt = receipt;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.serverID);
			stream.WriteString(ToData(this.receipt));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// The count passed on is of bytes, not characters: "aé" gives 3 bytes, not 2.
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
