using System.Text;

namespace QuavaVan
{
	/// <summary>
	/// One PvP fight of the player's log: the rival, the rival's name, the result as the fight's
	/// commit sends it (1 won, 2 lost) and when it was fought (server seconds).
	/// </summary>
	public class PvPLogItem
	{
		public int RivalId { get; private set; }

		public string RivalName { get; private set; }

		public bool Won { get; private set; }

		public int Time { get; private set; }

		public static PvPLogItem Read(ReadStream stream)
		{
			PvPLogItem item = new PvPLogItem();
			item.RivalId = stream.ReadInt(0);
			DATA_STRING name = stream.ReadString(new DATA_STRING(25));
			item.RivalName = new UTF8Encoding().GetString(name.getMutableRawData(), 0, name.size());
			item.Won = stream.ReadByte(0) == 1;
			item.Time = stream.ReadInt(0);
			return item;
		}
	}
}
