/*
 * Decodes an incoming packet (base code 86) holding a count and that many identifier strings.
 * toRPacket reads them all, and GetAdIds hands the array back; on a fresh packet a zero count
 * leaves it null.
 */
using System.Text;

namespace QuavaVan
{
	public class AddAdPointsReadPacket : BaseNormalPacket
	{
		private const byte MaxIdLength = 40;

		private const byte MaxCount = 5;

		private byte count;

		private string[] adIds;

		public AddAdPointsReadPacket() : base(86)
		{
			this.count = 0;
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.count = stream.afzq(this.count, 5);
			if (this.count == 0)
			{
				return;
			}
			UTF8Encoding uTF8Encoding = new UTF8Encoding();
			this.adIds = new string[(int)this.count];
			DATA_STRING dataString = null;
			for (int i = 0; i < (int)this.count; i++)
			{
				// Each entry gets a new DATA_STRING constructed with 40, and the value afzu
				// returns replaces it.
				dataString = new DATA_STRING(40);
				dataString = stream.afzu(dataString);
				// Decodes the whole buffer as UTF-8 and keeps the first adcf() characters. A
				// result that is empty or starts with a NUL character becomes string.Empty below.
				this.adIds[i] = uTF8Encoding.GetString(dataString.aret()).Substring(0, (int)dataString.adcf());
				if (this.adIds[i].Length != 0)
				{
					if (this.adIds[i][0] != '\0')
					{
						continue;
					}
				}
				this.adIds[i] = string.Empty;
			}
		}

		public string[] GetAdIds()
		{
			return this.adIds;
		}
	}
}
