/*
 * Sends command 3 with a type byte, then the id, then the password. Each string is written as
 * UTF-8 behind its byte length, built by ToData. Reading the packet throws.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Registers an account of one type with its id and password.
	/// </summary>
	public class RegisterWritePacket : BaseNormalPacket
	{
		private byte type;

		private string id;

		private string password;

		public RegisterWritePacket(byte type, string id, string password) : base(3)
		{
			this.type = type;
			this.id = id;
			this.password = password;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteByte(this.type);
			stream.WriteString(ToData(this.id));
			stream.WriteString(ToData(this.password));
		}

		public override void toRPacket(ReadStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// The stored length is the UTF-8 byte count, not the character count, so "é" counts as
			// 2. A null text throws ArgumentNullException.
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
