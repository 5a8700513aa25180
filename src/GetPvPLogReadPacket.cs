using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The player's PvP log, sent by the server as command 171 in reply to GetPvPLogWritePacket:
	/// the number of fights, then each fight.
	/// </summary>
	public class GetPvPLogReadPacket : BaseNormalPacket
	{
		private List<PvPLogItem> fights;

		public GetPvPLogReadPacket() : base(171)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.fights = new List<PvPLogItem>();
			short count = stream.ReadShort(0);
			for (int i = 0; i < count; i++)
			{
				this.fights.Add(PvPLogItem.Read(stream));
			}
		}

		public List<PvPLogItem> GetFights()
		{
			return this.fights;
		}
	}
}
