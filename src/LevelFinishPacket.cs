namespace QuavaVan
{
	/// <summary>
	/// The end of a level: the level, its result, score and mode, then the fields the level fills in
	/// by kind of level (records, kills, challenge and event values, the data collected), all written
	/// in the order declared here; the reply has the same command and holds what the level end page
	/// shows: the soft coin, exp and pet exp rewards, the items won (id, kind and stars of each),
	/// then the player's level, exp, soft and hard coins after the level, then the modes' results
	/// that the level does not work out itself: the world boss's points, the inside world's rank
	/// and coin, the run's time, the event's rank, the carnival's rank, the event's points, and an
	/// additional story with its coin.
	/// </summary>
	public class LevelFinishPacket : BaseNormalPacket
	{
		private short levelID;

		private byte result;

		private int score;

		private byte flag;

		private short time;

		private byte mode;

		/// <summary>The friend or rival who helped, by id.</summary>
		public int aehk;

		public int aehh;

		public int aehi;

		public short aehj;

		public short aehn;

		public int aeho;

		public int aehp;

		/// <summary>The records other than kills: their count, then type, id, value and extra of each.</summary>
		public byte aehq;

		public byte[] aehr = new byte[0];

		public short[] aehs = new short[0];

		public byte[] aeht = new byte[0];

		public byte[] aehu = new byte[0];

		/// <summary>The kills: the count of npc kinds, then each kind's id and count.</summary>
		public byte aeie;

		public short[] aeif = new short[0];

		public byte[] aeig = new byte[0];

		public short aehv;

		public short aehw;

		public short aehy;

		public int aehz;

		/// <summary>The challenges done: their count and ids.</summary>
		public byte aeia;

		public int[] aeib = new int[0];

		public int aeic;

		public short aeid;

		public int aeih;

		public short aeii;

		public short aeij;

		public short aeik;

		public short aeil;

		public short aein;

		/// <summary>1 when the data collected in the level follows, else 0.</summary>
		public byte aeio;

		public LevelDataCollect[] aeip = new LevelDataCollect[0];

		public LevelFinishPacket() : base(66)
		{
		}

		public LevelFinishPacket(short levelID, byte result, int score, byte flag, short time, byte mode) : base(66)
		{
			this.levelID = levelID;
			this.result = result;
			this.score = score;
			this.flag = flag;
			this.time = time;
			this.mode = mode;
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.levelID);
			stream.WriteByte(this.result);
			stream.WriteInt(this.score);
			stream.WriteByte(this.flag);
			stream.WriteShort(this.time);
			stream.WriteByte(this.mode);
			stream.WriteInt(this.aehk);
			stream.WriteInt(this.aehh);
			stream.WriteInt(this.aehi);
			stream.WriteShort(this.aehj);
			stream.WriteShort(this.aehn);
			stream.WriteInt(this.aeho);
			stream.WriteInt(this.aehp);
			stream.WriteByte(this.aehq);
			for (int i = 0; i < this.aehq; i++)
			{
				stream.WriteByte(this.aehr[i]);
				stream.WriteShort(this.aehs[i]);
				stream.WriteByte(this.aeht[i]);
				stream.WriteByte(this.aehu[i]);
			}
			stream.WriteByte(this.aeie);
			for (int i = 0; i < this.aeie; i++)
			{
				stream.WriteShort(this.aeif[i]);
				stream.WriteByte(this.aeig[i]);
			}
			stream.WriteShort(this.aehv);
			stream.WriteShort(this.aehw);
			stream.WriteShort(this.aehy);
			stream.WriteInt(this.aehz);
			stream.WriteByte(this.aeia);
			for (int i = 0; i < this.aeia; i++)
				stream.WriteInt(this.aeib[i]);
			stream.WriteInt(this.aeic);
			stream.WriteShort(this.aeid);
			stream.WriteInt(this.aeih);
			stream.WriteShort(this.aeii);
			stream.WriteShort(this.aeij);
			stream.WriteShort(this.aeik);
			stream.WriteShort(this.aeil);
			stream.WriteShort(this.aein);
			stream.WriteByte(this.aeio);
		}

		public int softCoinReward;

		public int expReward;

		public int petExpReward;

		public int[] itemIds = new int[0];

		public int[] itemKinds = new int[0];

		public int[] itemStars = new int[0];

		public int playerLevel;

		public int playerExp;

		public int softCoin;

		public int hardCoin;

		public int worldBossPoint;

		public int insideWorldRank;

		public int insideWorldCoin;

		public int runTime;

		public int eventRank;

		public int carnivalRank;

		public int eventPoint;

		public AdditionalStoryType storyType;

		public int storyCoin;

		public override void toRPacket(ReadStream stream)
		{
			this.softCoinReward = stream.ReadInt(0);
			this.expReward = stream.ReadInt(0);
			this.petExpReward = stream.ReadInt(0);
			int count = stream.ReadByte(0);
			this.itemIds = new int[count];
			this.itemKinds = new int[count];
			this.itemStars = new int[count];
			for (int i = 0; i < count; i++)
			{
				this.itemIds[i] = stream.ReadInt(0);
				this.itemKinds[i] = stream.ReadInt(0);
				this.itemStars[i] = stream.ReadInt(0);
			}
			this.playerLevel = stream.ReadShort(0);
			this.playerExp = stream.ReadInt(0);
			this.softCoin = stream.ReadInt(0);
			this.hardCoin = stream.ReadInt(0);
			this.worldBossPoint = stream.ReadInt(0);
			this.insideWorldRank = stream.ReadInt(0);
			this.insideWorldCoin = stream.ReadInt(0);
			this.runTime = stream.ReadInt(0);
			this.eventRank = stream.ReadInt(0);
			this.carnivalRank = stream.ReadInt(0);
			this.eventPoint = stream.ReadInt(0);
			this.storyType = (AdditionalStoryType)stream.ReadByte((byte)0);
			this.storyCoin = stream.ReadInt(0);
		}
	}
}
