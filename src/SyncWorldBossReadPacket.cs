namespace QuavaVan
{
	/// <summary>
	/// The world boss state, sent by the server as command 182 in reply to SyncWorldBossWritePacket:
	/// the boss in the order BossItem's constructor takes it (each array led by its count), then the
	/// player's standing (fights, group, form, score, score number, the normal and mirror request
	/// versions). A boss id of 0 means no boss is up.
	/// </summary>
	public class SyncWorldBossReadPacket : BaseNormalPacket
	{
		private BossItem bossItem;

		public SyncWorldBossReadPacket() : base(182)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			int startTs = stream.ReadInt(0);
			byte type = stream.ReadByte(0);
			byte level = stream.ReadByte(0);
			byte isOpen = stream.ReadByte(0);
			short[] mapOpenPoints = new short[stream.ReadShort(0)];
			for (int i = 0; i < mapOpenPoints.Length; i++)
				mapOpenPoints[i] = stream.ReadShort(0);
			int avatarNum = stream.ReadInt(0);
			int avatar1 = stream.ReadInt(0);
			int endTs = stream.ReadInt(0);
			int[] startTimes = SyncWorldBossReadPacket.ReadInts(stream);
			int[] counters = SyncWorldBossReadPacket.ReadInts(stream);
			int[] passTimes = SyncWorldBossReadPacket.ReadInts(stream);
			short unlockPoints = stream.ReadShort(0);
			short counterMaxNum = stream.ReadShort(0);
			int mapId = stream.ReadInt(0);
			BossItem item = new BossItem(startTs, type, level, isOpen, mapOpenPoints, avatarNum, avatar1, endTs, startTimes, counters, passTimes, unlockPoints, counterMaxNum, mapId);
			item.SetStanding(stream.ReadInt(0), stream.ReadInt(0), stream.ReadByte(0), stream.ReadInt(0), stream.ReadInt(0), new int[] { stream.ReadInt(0), stream.ReadInt(0) });
			this.bossItem = mapId != 0 ? item : null;
		}

		private static int[] ReadInts(ReadStream stream)
		{
			int[] values = new int[stream.ReadShort(0)];
			for (int i = 0; i < values.Length; i++)
				values[i] = stream.ReadInt(0);
			return values;
		}

		/// <summary>The boss that is up, null when none is.</summary>
		public BossItem GetBossItem()
		{
			return this.bossItem;
		}
	}
}
