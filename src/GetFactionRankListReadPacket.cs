/*
 * Reads command 251 in a fixed order: a faction byte and the player's own entry, then a
 * byte-counted list read as Shine_Sea players, then one read as Dream_Star players.
 * FactionPlayerInfo.Create builds every entry, and writing this packet throws.
 */
namespace QuavaVan
{
	/// <summary>
	/// The faction rank lists: the player's own entry, then the players of each faction.
	/// </summary>
	public class GetFactionRankListReadPacket : BaseNormalPacket
	{
		private FactionPlayerInfo userInfo;

		private FactionPlayerInfo[] whiteList;

		private FactionPlayerInfo[] blackList;

		public GetFactionRankListReadPacket() : base(251)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			// Only the player's own entry carries its faction on the wire; the two lists take
			// theirs from their position, so swapping the two ReadList calls would mislabel both
			// lists.
			this.userInfo = FactionPlayerInfo.Create(stream, (FactionID)stream.ReadByte((byte)0));
			this.whiteList = ReadList(stream, FactionID.Shine_Sea);
			this.blackList = ReadList(stream, FactionID.Dream_Star);
		}

		public FactionPlayerInfo UserInfo
		{
			get { return this.userInfo; }
		}

		public FactionPlayerInfo[] WhiteList
		{
			get { return this.whiteList; }
		}

		public FactionPlayerInfo[] BlackList
		{
			get { return this.blackList; }
		}

		private static FactionPlayerInfo[] ReadList(ReadStream stream, FactionID factionID)
		{
			// The count is one unsigned byte, so each list holds 0 to 255 entries, and an empty
			// list comes back as a zero-length array, not null.
			FactionPlayerInfo[] list = new FactionPlayerInfo[stream.ReadByte((byte)0)];
			for (int i = 0; i < list.Length; i++)
				list[i] = FactionPlayerInfo.Create(stream, factionID);
			return list;
		}
	}
}
