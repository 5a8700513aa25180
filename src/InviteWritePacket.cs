/*
 * Sends the invited friend ids as command 51, in one UTF-8 string with its byte count. The answer
 * comes as command 52, and reading this packet throws.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Invites the friends named.
	/// </summary>
	public class InviteWritePacket : BaseNormalPacket
	{
		private string friendIDs;

		public InviteWritePacket(string friendIDs) : base(51)
		{
			this.friendIDs = friendIDs;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.friendIDs));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// A null text makes GetBytes throw before anything is written.
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
