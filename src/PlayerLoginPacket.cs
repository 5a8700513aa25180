/*
 * Builds the login request under command 1 and writes its six fields to the stream; the reply side
 * reads nothing back.
 */
using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// Logs in with the player's uuid, platform, client version, device model, account token and device
	/// address; the reply has the same command.
	/// </summary>
	public class PlayerLoginPacket : BaseNormalPacket
	{
		private string uuid;

		private byte platformType;

		private short clientVersion;

		private string deviceModel;

		private string accountToken;

		private string macAddress;

		public PlayerLoginPacket() : base(1)
		{
		}

		public PlayerLoginPacket(string uuid, byte platformType, short clientVersion, string deviceModel, string accountToken, string macAddress) : base(1)
		{
			this.uuid = uuid;
			this.platformType = platformType;
			this.clientVersion = clientVersion;
			this.deviceModel = deviceModel;
			this.accountToken = accountToken;
			this.macAddress = macAddress;
		}

		/// <summary>
		/// The write order (a string, a byte, a short, then three strings) is the wire layout and
		/// must match what the reader of command 1 expects.
		/// </summary>
		public override void toSPacket(WriteStream stream)
		{
			stream.WriteString(ToData(this.uuid));
			stream.WriteByte(this.platformType);
			stream.WriteShort(this.clientVersion);
			stream.WriteString(ToData(this.deviceModel));
			stream.WriteString(ToData(this.accountToken));
			stream.WriteString(ToData(this.macAddress));
		}

		public override void toRPacket(ReadStream stream)
		{
		}

		private static VAR_DATA_STRING ToData(string text)
		{
			// Uses the UTF-8 byte count, not the character count, so "é" gives 2 bytes. A null
			// text throws in GetBytes, and the length is kept as a short.
			byte[] bytes = new UTF8Encoding().GetBytes(text);
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			data.SetData(bytes, (short)bytes.Length);
			return data;
		}
	}
}
