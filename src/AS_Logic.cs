using System;
using System.Collections.Generic;
using System.Text;

namespace QuavaVan
{
    /// <summary>
    /// Receive-only snapshot of the two-faction event: toRPacket fills the raw fields in wire
    /// order, and the getters turn them into enums, dates, per-faction lists and dictionaries,
    /// logging each result. Slot 0 of every paired field belongs to Shine_Sea and slot 1 to
    /// Dream_Star, as GetFactionItems and GetLevelNum map them.
    /// </summary>
    public class SyncFactionGlobalInfoPacket : BaseNormalPacket
    {
        private byte m_Status;
        private short m_CountDown;
        /// <summary>
        /// GetStartTime converts this value with GlobalVars.ConvertToDateTime, unlike m_EndTime.
        /// </summary>
        private int m_StartTime;
        /// <summary>
        /// Treated as a number of seconds. GetEndTime adds it to the current local clock, so the
        /// returned DateTime depends on when the getter is called, not on when the packet arrived.
        /// </summary>
        private int m_EndTime;
        private int m_ScoreFaction0;
        /// <summary>
        /// The long-typed faction totals are the pair GetRecommandFaction compares; the int scores
        /// play no part in the recommendation.
        /// </summary>
        private long m_GetFactionScore0;
        private int m_ScoreFaction1;
        private long m_GetFactionScore1;
        private byte m_IsReward;
        private int m_LevelFinished;
        private short m_LevelNum_Faction0;
        private short m_LevelNum_Faction0Hard;
        private short m_LevelNum_Faction1;
        private short m_LevelNum_Faction1Hard;
        /// <summary>
        /// Stored in tenths. The getters divide by 10f, so a raw 455 becomes 45.5.
        /// </summary>
        private short m_PercentageScore0;
        private short m_PercentageScore1;
        private byte m_WinFaction;
        public SyncFactionGlobalInfoPacket() : base(229)
        {
        }

        /// <summary>
        /// Throws because this packet is only ever received and may not be sent.
        /// </summary>
        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Each field is read in a fixed order that must match the server's layout. Reordering,
        /// adding or dropping one read misaligns every field after it.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            this.m_Status = stream.readUInt8(this.m_Status);
            this.m_CountDown = stream.readInt16(this.m_CountDown);
            this.m_StartTime = stream.readInt32(this.m_StartTime);
            this.m_EndTime = stream.readInt32(this.m_EndTime);
            this.m_ScoreFaction0 = stream.readInt32(this.m_ScoreFaction0);
            this.m_GetFactionScore0 = stream.readInt64(this.m_GetFactionScore0);
            this.m_ScoreFaction1 = stream.readInt32(this.m_ScoreFaction1);
            this.m_GetFactionScore1 = stream.readInt64(this.m_GetFactionScore1);
            this.m_IsReward = stream.readUInt8(this.m_IsReward);
            this.m_LevelFinished = stream.readInt32(this.m_LevelFinished);
            this.m_LevelNum_Faction0 = stream.readInt16(this.m_LevelNum_Faction0);
            this.m_LevelNum_Faction0Hard = stream.readInt16(this.m_LevelNum_Faction0Hard);
            this.m_LevelNum_Faction1 = stream.readInt16(this.m_LevelNum_Faction1);
            this.m_LevelNum_Faction1Hard = stream.readInt16(this.m_LevelNum_Faction1Hard);
            this.m_PercentageScore0 = stream.readInt16(this.m_PercentageScore0);
            this.m_PercentageScore1 = stream.readInt16(this.m_PercentageScore1);
            this.m_WinFaction = stream.readUInt8(this.m_WinFaction);
        }

        /// <summary>
        /// The raw byte is cast straight to FactionBattleStatus with no range check, so an unknown
        /// value comes back as an undefined enum value rather than an error.
        /// </summary>
        public FactionBattleStatus GetFactionBattleStatus()
        {
            SuperDebug.Log(23, "status " + (FactionBattleStatus)m_Status);
            return (FactionBattleStatus)m_Status;
        }

        public DateTime GetStartTime()
        {
            SuperDebug.Log(23, "start time " + GlobalVars.ConvertToDateTime(m_StartTime));
            return GlobalVars.ConvertToDateTime(m_StartTime);
        }

        /// <summary>
        /// DateTime.Now is read twice, once for the log and once for the return, so the logged and
        /// returned times can differ slightly.
        /// </summary>
        public DateTime GetEndTime()
        {
            SuperDebug.Log(23, "end time " + DateTime.Now.AddSeconds(m_EndTime));
            return DateTime.Now.AddSeconds(m_EndTime);
        }

        /// <summary>
        /// Builds a fresh two-entry list on each call, with Shine_Sea first. Each entry carries the
        /// int score, the long total and the percentage converted from tenths.
        /// </summary>
        public List<FactionItem> GetFactionItems()
        {
            List<FactionItem> list = new List<FactionItem>();
            list.Add(new FactionItem(FactionID.Shine_Sea, m_ScoreFaction0, m_GetFactionScore0,
                ((float)m_PercentageScore0) / 10f));
            list.Add(new FactionItem(FactionID.Dream_Star, m_ScoreFaction1, m_GetFactionScore1,
                ((float)m_PercentageScore1) / 10f));
            SuperDebug.Log(23, string.Concat(new object[]
            {
                FactionID.Shine_Sea, " ", m_ScoreFaction0, " ", m_GetFactionScore0, " ",
                ((float)m_PercentageScore0) / 10f
            }));
            SuperDebug.Log(23, string.Concat(new object[]
            {
                FactionID.Dream_Star, " ", m_ScoreFaction1, " ", m_GetFactionScore1, " ",
                ((float)m_PercentageScore1) / 10f
            }));
            return list;
        }

        /// <summary>
        /// Recommends the faction whose long total is not ahead: a tie or a larger Shine_Sea total
        /// gives Dream_Star. For example, totals 500 and 300 yield Dream_Star, while 200 and 300
        /// yield Shine_Sea. The logged value and the returned value use the same comparison,
        /// written two ways.
        /// </summary>
        public FactionID GetRecommandFaction()
        {
            FactionID factionID = m_GetFactionScore0 >= m_GetFactionScore1
                ? FactionID.Dream_Star
                : FactionID.Shine_Sea;

            SuperDebug.Log(23, "recommend " + factionID);
            return m_GetFactionScore0 < m_GetFactionScore1 ? FactionID.Shine_Sea : FactionID.Dream_Star;
        }

        public FactionID GetWinFaction()
        {
            SuperDebug.Log(23, "win " + (FactionID)m_WinFaction);
            return (FactionID)m_WinFaction;
        }

        /// <summary>
        /// Returns a new nested dictionary on each call, so callers can change it without touching
        /// the packet. Each faction key holds exactly one Normal and one Hard entry.
        /// </summary>
        public Dictionary<FactionID, Dictionary<FactionLevelType, int>> GetLevelNum()
        {
            Dictionary<FactionID, Dictionary<FactionLevelType, int>> dictionary =
                new Dictionary<FactionID, Dictionary<FactionLevelType, int>>();
            dictionary.Add(FactionID.Shine_Sea, new Dictionary<FactionLevelType, int>());
            dictionary.Add(FactionID.Dream_Star, new Dictionary<FactionLevelType, int>());
            dictionary[FactionID.Shine_Sea].Add(FactionLevelType.Normal, (int)this.m_LevelNum_Faction0);
            dictionary[FactionID.Shine_Sea].Add(FactionLevelType.Hard, (int)this.m_LevelNum_Faction0Hard);
            dictionary[FactionID.Dream_Star].Add(FactionLevelType.Normal, (int)this.m_LevelNum_Faction1);
            dictionary[FactionID.Dream_Star].Add(FactionLevelType.Hard, (int)this.m_LevelNum_Faction1Hard);
            return dictionary;
        }

        /// <summary>
        /// The flat array uses index 0 for Shine_Sea normal, 1 for Shine_Sea hard, 2 for Dream_Star
        /// normal and 3 for Dream_Star hard, the same order in which the four shorts are read.
        /// </summary>
        public int[] GetLevelNumArray()
        {
            SuperDebug.Log(23, string.Concat(new object[]
            {
                this.m_LevelNum_Faction0, " ", this.m_LevelNum_Faction0Hard, " ", this.m_LevelNum_Faction1, " ",
                this.m_LevelNum_Faction1Hard
            }));
            return new int[]
            {
                (int) this.m_LevelNum_Faction0, (int) this.m_LevelNum_Faction0Hard, (int) this.m_LevelNum_Faction1,
                (int) this.m_LevelNum_Faction1Hard
            };
        }

        /// <summary>
        /// All four slots hold the same status, taken from the single byte m_IsReward. The array
        /// has the same four-slot shape as GetLevelNumArray.
        /// </summary>
        public FactionLevelStatus[] GetLevelState()
        {
            SuperDebug.Log(23, (FactionLevelStatus)this.m_IsReward + string.Empty);
            return new FactionLevelStatus[]
            {
                (FactionLevelStatus)m_IsReward,
                (FactionLevelStatus)m_IsReward,
                (FactionLevelStatus)m_IsReward,
                (FactionLevelStatus)m_IsReward
            };
        }

        /// <summary>
        /// Like GetLevelState, this copies the one m_LevelFinished value into all four slots.
        /// </summary>
        public int[] GetLevelFinished()
        {
            SuperDebug.Log(23, this.m_LevelFinished + string.Empty);
            return new int[]
            {
                this.m_LevelFinished,
                this.m_LevelFinished,
                this.m_LevelFinished,
                this.m_LevelFinished
            };
        }
    }

    /// <summary>
    /// Receive-only record of the player's own faction standing: faction, points, rank and the set
    /// of reward ids already claimed.
    /// </summary>
    public class SyncFactionUserInfoPacket : BaseNormalPacket
    {
        private FactionID mFactionID;
        private int mPoint;
        private int mRank;
        private byte mGottenRewardNum;
        /// <summary>
        /// Null until toRPacket runs; each read replaces it with a new set.
        /// </summary>
        private HashSet<int> mGottenRewardItems;

        public FactionID FactionID
        {
            get { return mFactionID; }
            private set { mFactionID = value; }
        }

        public int Point
        {
            get { return mPoint; }
            private set { mPoint = value; }
        }

        public int Rank
        {
            get { return mRank; }
            private set { mRank = value; }
        }

        public byte GottenRewardNum
        {
            get { return mGottenRewardNum; }
            private set { mGottenRewardNum = value; }
        }

        public HashSet<int> GottenRewardItems
        {
            get { return mGottenRewardItems; }
            private set { mGottenRewardItems = value; }
        }

        public SyncFactionUserInfoPacket() : base(230)
        {
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Reads the faction byte and two ints, then a one-byte count followed by that many int32
        /// reward ids. Because the count is a byte, the loop runs between 0 and 255 times.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            FactionID = (FactionID)stream.readUInt8(0);
            Point = stream.readInt32(Point);
            Rank = stream.readInt32(Rank);
            GottenRewardNum = stream.readUInt8(GottenRewardNum);
            // A HashSet drops repeated ids, so the set can end up smaller than GottenRewardNum.
            // The loop still reads every int from the stream.
            GottenRewardItems = new HashSet<int>();
            int num = 0;
            for (int i = 0; i < GottenRewardNum; i++)
            {
                GottenRewardItems.Add(stream.readInt32(num));
            }
        }
    }

    /// <summary>
    /// Receive packet that lists unlocked handbook entry ids; sending it adds no body fields.
    /// </summary>
    public class SyncHandbookPacket : BaseNormalPacket
    {
        /// <summary>
        /// Passed to readUInt16 along with the entry count. The id array is sized from whatever
        /// count that call returns.
        /// </summary>
        private const short MAX_MANUAL_CNT = 1024;
        private short m_infoNum;
        private int[] m_arryUnlockedManualId;

        public SyncHandbookPacket() : base(102)
        {
            m_infoNum = 0;
        }

        /// <summary>
        /// Writes nothing to the stream and only logs, so the request carries no body fields of its
        /// own.
        /// </summary>
        public override void toSPacket(WriteStream stream)
        {
            SuperDebug.Log(1, "Sync Handbook");
        }

        /// <summary>
        /// Reads a 16-bit count, then that many int32 ids, logging each one. A count of zero leaves
        /// an empty array rather than null.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            m_infoNum = stream.readUInt16(m_infoNum, MAX_MANUAL_CNT);
            SuperDebug.Log(1, "Handbook Count: " + m_infoNum);
            m_arryUnlockedManualId = new int[m_infoNum];
            for (int i = 0; i < m_infoNum; i++)
            {
                m_arryUnlockedManualId[i] = stream.readInt32(m_arryUnlockedManualId[i]);
                SuperDebug.Log(1, "" + m_arryUnlockedManualId[i]);
            }

        }

        /// <summary>
        /// Returns the internal array itself, so changes made by callers are seen by the packet. It
        /// is null before any read.
        /// </summary>
        public int[] GetHandbookList()
        {
            return m_arryUnlockedManualId;
        }
    }

    /// <summary>
    /// Sends one operation code and reads back a single item id and count as the reply.
    /// </summary>
    public class SyncInsideWorldExchangePacket : BaseNormalPacket
    {
        /// <summary>
        /// The three codes form the whole request body; the parameterless constructor picks 0.
        /// </summary>
        public const int SYNC_INSIDE_WORLD_EXCHANGE_PACKET_GET = 0;

        public const int SYNC_INSIDE_WORLD_EXCHANGE_PACKET_EXCHANGE = 1;

        public const int SYNC_INSIDE_WORLD_EXCHANGE_PACKET_EXCHANGE_ALL = 2;

        private int m_oprType;

        private int mExchangeItemID;

        private int mExchangeItemCount;

        public SyncInsideWorldExchangePacket(int oprType) : base(189)
        {
            m_oprType = oprType;
        }

        public SyncInsideWorldExchangePacket() : this(0)
        {
        }

        /// <summary>
        /// The code is written as an int32. No check limits it to the three constants declared
        /// above.
        /// </summary>
        public override void toSPacket(WriteStream stream)
        {
            stream.pushInt32((int)m_oprType);
        }

        /// <summary>
        /// The reply holds one item id and one count, both int32; each stays 0 until read.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            mExchangeItemID = stream.readInt32(mExchangeItemID);
            mExchangeItemCount = stream.readInt32(mExchangeItemCount);
        }

        public int GetExchangeItemID()
        {
            return mExchangeItemID;
        }

        public int GetExchangeItemCount()
        {
            return mExchangeItemCount;
        }
    }

    /// <summary>
    /// Receive-only state of the InsideWorld season: fixed scalar fields first, then three counted
    /// sections for level results, pack items and claimed rewards. Each section is a count followed
    /// by its records.
    /// </summary>
    public class SyncInsideWorldPacket : BaseNormalPacket
    {
        private short m_iSeasonId;
        private byte m_iIsOpen;
        private byte m_iIsPause;
        private int m_iCurrentEndTime;
        private int m_iNextOpenTime;

        private int m_iInsideWorldCoin;
        private byte m_iWorldLineId;
        private byte m_iRemainWorldLineChangeChance;
        private short m_iInsideWorldStory;
        private int m_iTotalPoint;
        private short m_iLevelInfoNum;
        /// <summary>
        /// This list is parallel with LevelEvaluationList and LevelTopPointList: index i in each
        /// belongs to the same level record.
        /// </summary>
        private List<short> m_iLevelIdList;
        private List<byte> m_iLevelEvaluationList;
        private List<int> m_iLevelTopPointList;
        private short m_iPackInfoNum;
        /// <summary>
        /// Parallel with ItemUseCountList. The use count is a byte on the wire but is stored
        /// widened to int.
        /// </summary>
        private List<int> m_iItemMIDList;
        private List<int> m_iItemUseCountList;
        private short m_iGotRewardInfoNum;
        private int[] m_iGotRewardItems;

        public SyncInsideWorldPacket() : base(187)
        {
        }

        public short SeasonId
        {
            get { return m_iSeasonId; }
            private set { m_iSeasonId = value; }
        }

        public byte IsOpen
        {
            get { return m_iIsOpen; }
            private set { m_iIsOpen = value; }
        }

        public byte IsPause
        {
            get { return m_iIsPause; }
            private set { m_iIsPause = value; }
        }

        public int CurrentEndTime
        {
            get { return m_iCurrentEndTime; }
            private set { m_iCurrentEndTime = value; }
        }

        public int NextOpenTime
        {
            get { return m_iNextOpenTime; }
            private set { m_iNextOpenTime = value; }
        }

        public int InsideWorldCoin
        {
            get { return m_iInsideWorldCoin; }
            private set { m_iInsideWorldCoin = value; }
        }

        public byte WorldLineId
        {
            get { return m_iWorldLineId; }
            private set { m_iWorldLineId = value; }
        }

        public byte RemainWorldLineChangeChance
        {
            get { return m_iRemainWorldLineChangeChance; }
            private set { m_iRemainWorldLineChangeChance = value; }
        }

        public short InsideWorldStory
        {
            get { return m_iInsideWorldStory; }
            private set { m_iInsideWorldStory = value; }
        }

        public int TotalPoint
        {
            get { return m_iTotalPoint; }
            private set { m_iTotalPoint = value; }
        }

        public short LevelInfoNum
        {
            get { return m_iLevelInfoNum; }
            private set { m_iLevelInfoNum = value; }
        }

        public List<short> LevelIdList
        {
            get { return m_iLevelIdList; }
            private set { m_iLevelIdList = value; }
        }

        public List<byte> LevelEvaluationList
        {
            get { return m_iLevelEvaluationList; }
            private set { m_iLevelEvaluationList = value; }
        }

        public List<int> LevelTopPointList
        {
            get { return m_iLevelTopPointList; }
            private set { m_iLevelTopPointList = value; }
        }

        public short PackInfoNum
        {
            get { return m_iPackInfoNum; }
            private set { m_iPackInfoNum = value; }
        }

        public List<int> ItemMIDList
        {
            get { return m_iItemMIDList; }
            private set { m_iItemMIDList = value; }
        }

        public List<int> ItemUseCountList
        {
            get { return m_iItemUseCountList; }
            private set { m_iItemUseCountList = value; }
        }

        public short GotRewardInfoNum
        {
            get { return m_iGotRewardInfoNum; }
            private set { m_iGotRewardInfoNum = value; }
        }

        public int[] GotRewardItems
        {
            get { return m_iGotRewardItems; }
            private set { m_iGotRewardItems = value; }
        }

        /// <summary>
        /// Writes nothing; the request has no body fields.
        /// </summary>
        public override void toSPacket(WriteStream stream)
        {
        }

        /// <summary>
        /// The read order is fixed: scalar fields, then levels, then pack items, then claimed
        /// rewards. Each section starts with its own int16 count, so changing one record's layout
        /// shifts every section after it.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            SeasonId = stream.readInt16(SeasonId);
            IsOpen = stream.readUInt8(IsOpen);
            IsPause = stream.readUInt8(IsPause);
            CurrentEndTime = stream.readInt32(CurrentEndTime);
            NextOpenTime = stream.readInt32(NextOpenTime);
            InsideWorldCoin = stream.readInt32(InsideWorldCoin);
            WorldLineId = stream.readUInt8(WorldLineId);
            RemainWorldLineChangeChance = stream.readUInt8(RemainWorldLineChangeChance);
            InsideWorldStory = stream.readInt16(InsideWorldStory);
            TotalPoint = stream.readInt32(TotalPoint);

            // These temporaries are reused across iterations; each read's result is copied into
            // the lists before the next record.
            short tmpLevelID = 0;
            byte tmpEval = 0;
            int tmpPoint = 0;

            // A count of zero or below skips the loop and leaves all three lists empty but not
            // null.
            LevelInfoNum = stream.readInt16(LevelInfoNum);
            LevelIdList = new List<short>();
            LevelEvaluationList = new List<byte>();
            LevelTopPointList = new List<int>();
            for (int i = 0; i < LevelInfoNum; i++)
            {
                tmpLevelID = stream.readInt16(tmpLevelID);
                tmpEval = stream.readUInt8(tmpEval);
                tmpPoint = stream.readInt32(tmpPoint);
                LevelIdList.Add(tmpLevelID);
                LevelEvaluationList.Add(tmpEval);
                LevelTopPointList.Add(tmpPoint);
            }

            int tmpItemMID = 0;
            byte tmpItemUseCount = 0;
            ItemMIDList = new List<int>();
            ItemUseCountList = new List<int>();
            // The lists already exist, so a count of zero or below again leaves them empty but not
            // null.
            PackInfoNum = stream.readInt16(PackInfoNum);
            for (int i = 0; i < PackInfoNum; i++)
            {
                tmpItemMID = stream.readInt32(tmpItemMID);
                tmpItemUseCount = stream.readUInt8(tmpItemUseCount);
                ItemMIDList.Add(tmpItemMID);
                ItemUseCountList.Add(tmpItemUseCount);
            }

            GotRewardInfoNum = stream.readInt16(GotRewardInfoNum);
            // The array length comes straight from the int16 count, so a negative count throws
            // OverflowException here before any ids are read.
            GotRewardItems = new int[GotRewardInfoNum];
            int tmpGotRewardItem = 0;
            for (int i = 0; i < GotRewardInfoNum; i++)
            {
                tmpGotRewardItem = stream.readInt32(tmpGotRewardItem);
                GotRewardItems[i] = tmpGotRewardItem;
            }

            // Logging runs only after every field has been read, so it reports the complete
            // snapshot.
            SuperDebug.Log(20, "Sync iw _season_id:" + SeasonId);
            SuperDebug.Log(20, "Sync iw _is_open:" + IsOpen);
            SuperDebug.Log(20, "Sync iw _is_pause:" + IsPause);
            SuperDebug.Log(20, "Sync iw _remain_wl_change_chance:" + RemainWorldLineChangeChance);
            SuperDebug.Log(20, "Sync iw _current_end_time:" + CurrentEndTime);
            SuperDebug.Log(20, "Sync iw _next_open_time:" + NextOpenTime);

            SuperDebug.Log(20, "Sync iw _levelInfoNum:" + LevelInfoNum);
            SuperDebug.Log(20, "Sync iw _inside_world_coin:" + InsideWorldCoin);
            SuperDebug.Log(20, "Sync iw _world_line_id:" + WorldLineId);
            SuperDebug.Log(20, "Sync iw _total_point:" + TotalPoint);
            SuperDebug.Log(20, "Sync iw _packInfoNum:" + PackInfoNum);
            SuperDebug.Log(20, "Sync iw _gotRewardInfoNum:" + GotRewardInfoNum);
        }
    }

    /// <summary>
    /// Receive-only ranking reply for one season, level and world line: a header that echoes the
    /// request, the total number of ranked players, then a counted list of rows.
    /// </summary>
    public class SyncInsideWorldRankReadPacket : BaseNormalPacket
    {
        private const byte SAVE_NAME_LENGTH = 25;
        private short m_savedInsideWorldSeasonID;
        private short m_savedInsideWorldLevelID;
        private byte m_savedInsideWorldLineID;
        private int m_totalRankingPlayerNum;
        /// <summary>
        /// Number of rows in this reply, as opposed to m_totalRankingPlayerNum, which counts
        /// everyone ranked.
        /// </summary>
        private short m_returnRankListLength;
        private List<RankPlayerItem> m_rankPlayerItemList;

        public SyncInsideWorldRankReadPacket() : base(192)
        {
        }

        /// <summary>
        /// The header fields arrive in the same order SyncInsideWorldRankWritePacket sends them,
        /// followed by the row count and the rows. ReadRankPlayerItem parses each row.
        /// </summary>
        public override void toRPacket(ReadStream stream)
        {
            this.m_savedInsideWorldSeasonID = stream.readInt16(this.m_savedInsideWorldSeasonID);
            this.m_savedInsideWorldLevelID = stream.readInt16(this.m_savedInsideWorldLevelID);
            this.m_savedInsideWorldLineID = stream.readUInt8(this.m_savedInsideWorldLineID);
            this.m_totalRankingPlayerNum = stream.readInt32(this.m_totalRankingPlayerNum);
            this.m_returnRankListLength = stream.readInt16(this.m_returnRankListLength);
            this.m_rankPlayerItemList = new List<RankPlayerItem>();
            for (int i = 0; i < this.m_returnRankListLength; i++)
            {
                this.m_rankPlayerItemList.Add(SyncInsideWorldRankReadPacket.ReadRankPlayerItem(stream));
            }
        }

        /// <summary>
        /// Reads one rank row as the server writes it; the other events' rank replies send their
        /// rows the same way.
        /// </summary>
        public static RankPlayerItem ReadRankPlayerItem(ReadStream stream)
        {
            int tmp_Uid = 0;
            short tmp_AvantarID = 0;
            byte tmp_Level = 0;
            int tmp_Rank = 0;
            int tmp_Point = 0;
            int mSCOPInfoUid = 0;
            short tmp_ChatBallId = 0;
            short tmp_ChatBallX = 0;
            short tmp_ChatBallY = 0;
            PetItem ci = null;
            // The two strings hold up to 25 bytes each.
            DATA_STRING tmp_AvantarFrame = new DATA_STRING(SAVE_NAME_LENGTH);
            DATA_STRING tmp_uname = new DATA_STRING(SAVE_NAME_LENGTH);
            // Both strings are decoded as UTF-8 over only size() bytes of their raw buffer, not
            // over the whole capacity.
            UTF8Encoding encoding = new UTF8Encoding();
            // Row layout: uid, avatar id, level, rank and point, a further int32 id, chat ball id,
            // x and y, an embedded pet record, then the frame string and finally the name string.
            tmp_Uid = stream.readInt32(tmp_Uid);
            tmp_AvantarID = stream.readInt16(tmp_AvantarID);
            tmp_Level = stream.readUInt8(tmp_Level);
            tmp_Rank = stream.readInt32(tmp_Rank);
            tmp_Point = stream.readInt32(tmp_Point);
            mSCOPInfoUid = stream.readInt32(mSCOPInfoUid);
            tmp_ChatBallId = stream.readInt16(tmp_ChatBallId);
            tmp_ChatBallX = stream.readInt16(tmp_ChatBallX);
            tmp_ChatBallY = stream.readInt16(tmp_ChatBallY);
            // PetItem.fromReadStream consumes the pet's bytes in the middle of the row. The two
            // strings after it are only found if the pet record is read at exactly this point.
            ci = PetItem.fromReadStream(stream);
            tmp_AvantarFrame = stream.readDataString(tmp_AvantarFrame);
            tmp_uname = stream.readDataString(tmp_uname);
            // The name is read after the frame but is passed to the constructor before it. The
            // sixth argument is always 0, and the extra int32 id is passed as its decimal string.
            RankPlayerItem item = new RankPlayerItem(tmp_Uid, tmp_AvantarID, tmp_Level, tmp_Rank, tmp_Point, 0,
                                           mSCOPInfoUid.ToString(), tmp_ChatBallId, tmp_ChatBallX, tmp_ChatBallY,
                                           encoding.GetString(tmp_uname.getMutableRawData(), 0, tmp_uname.size()),
                                           encoding.GetString(tmp_AvantarFrame.getMutableRawData(), 0,
                                                                      tmp_AvantarFrame.size()));

            // The pet is attached after construction rather than passed to the constructor.
            item.SetCompanion(ci);
            return item;
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public int GetSavedInsideWorldSeasonID()
        {
            return (int)m_savedInsideWorldSeasonID;
        }
        public int GetSavedInsideWorldLevelID()
        {
            return (int)m_savedInsideWorldLevelID;
        }
        public int GetSavedInsideWorldLineID()
        {
            return (int)m_savedInsideWorldLineID;
        }
        /// <summary>
        /// Returns the list built by the last read; it is null before any read.
        /// </summary>
        public List<RankPlayerItem> GetReturnRankPlayerList()
        {
            return m_rankPlayerItemList;
        }
       
        public int GetTotalRankingPlayerNum()
        {
            return m_totalRankingPlayerNum;
        }   
    }

    /// <summary>
    /// Request for a ranking page: season and level go out as int16 and the world line as a uint8,
    /// the same three values the read reply echoes.
    /// </summary>
    public class SyncInsideWorldRankWritePacket : BaseNormalPacket
    {
        private short m_savedInsideWorldSeasonID;
        private short m_savedInsideWorldLevelID;
        private byte m_savedInsideWorldLineID;
        public SyncInsideWorldRankWritePacket(short insideWorldSeasonID, short insideWorldLevelID, byte insideWorldLineID ) : base(191)
        {
            m_savedInsideWorldSeasonID = insideWorldSeasonID;
            m_savedInsideWorldLevelID = insideWorldLevelID;
            m_savedInsideWorldLineID = insideWorldLineID;
        }

        public override void toSPacket(WriteStream stream)
        {
            stream.pushInt16(m_savedInsideWorldSeasonID);
            stream.pushInt16(m_savedInsideWorldLevelID);
            stream.pushUInt8(m_savedInsideWorldLineID);
        }

        public override void toRPacket(ReadStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }
    }

    public class SyncInsideWorldStoryWritePacket : BaseNormalPacket
    {
        private short m_savedInsideWorldStoryIndex;

        public SyncInsideWorldStoryWritePacket(int insideWorldStoryIndex) : base(193)
        {
            // The narrowing cast keeps the low 16 bits in an unchecked context. An index above
            // 32767 is therefore sent as a negative number; for example, 40000 becomes -25536.
            m_savedInsideWorldStoryIndex = (short)insideWorldStoryIndex;
        }

        public override void toSPacket(WriteStream stream)
        {
            stream.pushInt16(m_savedInsideWorldStoryIndex);
        }

        public override void toRPacket(ReadStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }
    }

    /// <summary>
    /// Receive-only level progress list: a sync type and a count, then five values per level kept
    /// in parallel arrays.
    /// </summary>
    public class SyncLevelDataPacket : BaseNormalPacket
    {
        private const short MAX_INSTANCE_CNT = 1000;
        private short m_instanceCount;
        private int m_syncType;
        private short[] m_arryLevelId;
        private byte[] m_arryState;
        private byte[] m_arryNowMonMax;
        private byte[] m_arryTipsId;
        private int[] m_arryPassTime;

        public SyncLevelDataPacket() : base(140)
        {
            m_instanceCount = 0;
        }

        /// <summary>
        /// The flag argument is not used. This constructor only sets Type to 0 and leaves
        /// m_instanceCount at its default of 0.
        /// </summary>
        public SyncLevelDataPacket(byte flag) : base(140)
        {
            Type = 0;
        }

        public int Type
        {
            get { return m_syncType; }
            private set { m_syncType = value; }
        }

        public short[] IdArray
        {
            get { return m_arryLevelId; }
            private set { m_arryLevelId = value; }
        }

        public byte[] StatusArray
        {
            get { return m_arryState; }
            private set { m_arryState = value; }
        }

        public byte[] ProgressArray
        {
            get { return m_arryNowMonMax; }
            private set { m_arryNowMonMax = value; }
        }

        public byte[] EventIDArray
        {
            get { return m_arryTipsId; }
            private set { m_arryTipsId = value; }
        }

        public int[] LeftTimeArray
        {
            get { return m_arryPassTime; }
            private set { m_arryPassTime = value; }
        }

        #region -- Write Packet --

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        #endregion

        #region -- Read Packet --

        public override void toRPacket(ReadStream stream)
        {
            // m_uWorkType is inherited; any non-zero value throws before a single byte is read.
            if (m_uWorkType != 0)
            {
                throw new MoleExceptions.InvalidStateException("m_uWorkType should be 0, but is " + m_uWorkType);
            }
            Type = stream.readInt32(Type);
            m_instanceCount = stream.readUInt16(m_instanceCount, MAX_INSTANCE_CNT);

            SuperDebug.Log(1, "seq: " + m_uWorkType + " type: " + Type + " count: " + m_instanceCount);

            // All five arrays are allocated fresh from the count on each read. Index i in every
            // array comes from the same record.
            IdArray = new short[m_instanceCount];
            StatusArray = new byte[m_instanceCount];
            ProgressArray = new byte[m_instanceCount];
            EventIDArray = new byte[m_instanceCount];
            LeftTimeArray = new int[m_instanceCount];
            for (int i = 0; i < m_instanceCount; ++i)
            {
                // Record layout: an int16 id, then status, progress and event id as single bytes,
                // then an int32 time.
                IdArray[i] = stream.readInt16(IdArray[i]);
                StatusArray[i] = stream.readUInt8(StatusArray[i]);
                ProgressArray[i] = stream.readUInt8(ProgressArray[i]);
                EventIDArray[i] = stream.readUInt8(EventIDArray[i]);
                LeftTimeArray[i] = stream.readInt32(LeftTimeArray[i]);
                SuperDebug.Log
                (1,
                 "level id: " + IdArray[i] + " status: " + StatusArray[i] + " progress: " + ProgressArray[i] +
                 " eventID: " + EventIDArray[i] + " lefttime: " + LeftTimeArray[i]);
            }
        }

        #endregion
    }

    /// <summary>
    /// Receive-only list of per-instance fight counts, stored as two parallel lists of shorts.
    /// </summary>
    public class SyncLevelFightCountInfoReadPacket : BaseNormalPacket
    {
        public const int MAX_CIRCLE_BATTLE_COUNT = 1024;
        private short m_circle_infoNum;
        private List<short> m_circle_id;
        private List<short> m_circle_fightCount;

        public SyncLevelFightCountInfoReadPacket() : base(190)
        {
            // The lists are created once here and toRPacket only appends to them. Reading twice
            // into the same instance keeps the first batch in front of the second.
            m_circle_infoNum = 0;
            m_circle_id = new List<short>();
            m_circle_fightCount = new List<short>();
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public override void toRPacket(ReadStream stream)
        {
            this.m_circle_infoNum = stream.readInt16(this.m_circle_infoNum);
            // A zero or negative count reads nothing more and leaves both lists as they were.
            if (m_circle_infoNum > 0)
            {
                for (int i = 0; i < m_circle_infoNum; ++i)
                {
                    short tmpID = 0;
                    short tmpFightCount = 0;
                    tmpID = stream.readInt16(tmpID);
                    tmpFightCount = stream.readInt16(tmpFightCount);
                    m_circle_id.Add(tmpID);
                    m_circle_fightCount.Add(tmpFightCount);
                }
            }
        }

        /// <summary>
        /// Returns the live list; index i pairs with the same index in GetCircleInstanceFightCount.
        /// </summary>
        public List<short> GetCircleInstanceId()
        {
            return m_circle_id;
        }

        public List<short> GetCircleInstanceFightCount()
        {
            return m_circle_fightCount;
        }
    }


    /// <summary>
    /// Receive-only mini game outcome: a byte result, an int16 degree and an int32 score, each
    /// widened to int by its getter.
    /// </summary>
    public class SyncMiniGameResultPacket : BaseNormalPacket
    {
        private byte m_result;
        private short m_degree;
        private int m_score;

        public SyncMiniGameResultPacket() : base(162)
        {
        }

        /// <summary>
        /// Writes nothing; the request has no body fields.
        /// </summary>
        public override void toSPacket(WriteStream stream)
        {
        }

        public override void toRPacket(ReadStream stream)
        {
            m_result = stream.readUInt8(m_result);
            m_degree = stream.readInt16(m_degree);
            m_score = stream.readInt32(m_score);
        }

        public int GetResult()
        {
            return m_result;
        }

        public int GetDegree()
        {
            return m_degree;
        }

        public int GetScore()
        {
            return m_score;
        }
    }

    /// <summary>
    /// Carries no body in either direction: sending throws and reading consumes no bytes.
    /// </summary>
    public class SyncNotifyClientPacket : BaseNormalPacket
    {
        public SyncNotifyClientPacket() : base(301)
        {
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public override void toRPacket(ReadStream stream)
        {
        }
    }

    /// <summary>
    /// Receive-only batch of pack items for one pack type. The items are kept in parallel arrays
    /// and turned into EquipmentMetaBase objects by GetEquipments.
    /// </summary>
    public class SyncPackDataPacket : BaseNormalPacket
    {
        /// <summary>
        /// Values start at 1 and rise by one: OPER_INIT is 1, OPER_ADD 2, OPER_DEL 3 and OPER_UPDT
        /// 4.
        /// </summary>
        public enum OP_TYPE
        {
            OPER_INIT = 1,
            OPER_ADD,
            OPER_DEL,
            OPER_UPDT
        }

        private const short MAX_PACK_CNT = 400;
        /// <summary>
        /// Column count of the two 2-D arrays, so each item can hold at most five extra (MID,
        /// level) pairs.
        /// </summary>
        private const int EQUIP_SPE_MAX_CNT = 5;
        private byte[] m_arrayStrength;
        private int[] m_arrayMID;
        private int[] m_arrayPackID;
        private short[] m_arrayTID;
        private int[] m_arrayMasterMID;
        private byte[] m_arrayFavorite;
        private byte[] m_arrayLock;
        private byte[] m_arraySpeCnt;
        private int[,] m_arraySpeMID;
        private int[,] m_arraySpeLv;
        /// <summary>
        /// Total item count reported by the server, kept apart from m_nowcnt, which counts only the
        /// items in this packet.
        /// </summary>
        private short m_packcnt;
        private byte m_packtype;
        private short m_nowcnt;

        public SyncPackDataPacket() : base(59)
        {
            m_packtype = 0;
            m_nowcnt = 0;
            // Holds MAX_PACK_CNT only until toRPacket overwrites it.
            m_packcnt = MAX_PACK_CNT;
        }

        public override void toSPacket(WriteStream stream)
        {
            throw new MoleExceptions.InvalidStateException();
        }

        public override void toRPacket(ReadStream stream)
        {
            m_packtype = stream.readUInt8(m_packtype);
            m_packcnt = stream.readInt16(m_packcnt);
            // The batch size is read as one byte, with MAX_PACK_CNT passed along, and every
            // per-item array is sized to it.
            m_nowcnt = stream.readUInt8(m_nowcnt, MAX_PACK_CNT);
            m_arrayStrength = new byte[m_nowcnt];
            m_arrayMID = new int[m_nowcnt];
            m_arrayPackID = new int[m_nowcnt];
            m_arrayTID = new short[m_nowcnt];
            m_arrayMasterMID = new int[m_nowcnt];
            m_arrayFavorite = new byte[m_nowcnt];
            m_arrayLock = new byte[m_nowcnt];
            m_arraySpeCnt = new byte[m_nowcnt];
            m_arraySpeMID = new int[m_nowcnt, EQUIP_SPE_MAX_CNT];
            m_arraySpeLv = new int[m_nowcnt, EQUIP_SPE_MAX_CNT];
            // Item layout: strength byte, int32 MID, int32 pack id, int16 TID, int32 master MID,
            // favourite byte, lock byte, pair count byte, then that many pairs of an int32 MID and
            // a byte level.
            for (int i = 0; i < m_nowcnt; ++i)
            {
                m_arrayStrength[i] = stream.readUInt8(m_arrayStrength[i]);
                m_arrayMID[i] = stream.readInt32(m_arrayMID[i]);
                m_arrayPackID[i] = stream.readInt32(m_arrayPackID[i]);
                m_arrayTID[i] = stream.readInt16(m_arrayTID[i]);
                m_arrayMasterMID[i] = stream.readInt32(m_arrayMasterMID[i]);
                m_arrayFavorite[i] = stream.readUInt8(m_arrayFavorite[i]);
                m_arrayLock[i] = stream.readUInt8(m_arrayLock[i]);
                m_arraySpeCnt[i] = stream.readUInt8(m_arraySpeCnt[i]);
                int speMID = 0;
                byte speLv = 0;
                // Each row has only five columns, so a pair count above EQUIP_SPE_MAX_CNT makes
                // the sixth store throw IndexOutOfRangeException.
                for (int j = 0; j < m_arraySpeCnt[i]; ++j)
                {
                    speMID = stream.readInt32(speMID);
                    speLv = stream.readUInt8(speLv);
                    m_arraySpeMID[i, j] = speMID;
                    m_arraySpeLv[i, j] = speLv;
                }
            }
        }

        /// <summary>
        /// Copies each item's pairs into arrays of exactly its count, and unused columns are
        /// ignored. For example, an item with a count of 2 gets two-element arrays from columns 0
        /// and 1. Strength is passed wrapped as an int?, and the last argument is 0.
        /// </summary>
        public List<EquipmentMetaBase> GetEquipments()
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < m_nowcnt; i++)
            {
                byte cnt = m_arraySpeCnt[i];
                int[] array = new int[cnt];
                int[] array2 = new int[cnt];
                for (int j = 0; j < cnt; j++)
                {
                    array[j] = m_arraySpeMID[i, j];
                    array2[j] = m_arraySpeLv[i, j];
                }
                list.Add(QuavaVan.EquipmentMetaBase.Create(m_arrayMID[i], (int)m_arrayTID[i], cnt, array, array2, m_arrayLock[i], m_arrayPackID[i], new int?(m_arrayStrength[i]), m_arrayMasterMID[i], m_arrayFavorite[i], 0));
            }
            return list;
        }
        public int GetPackType()
        {
            return m_packtype;
        }

        /// <summary>
        /// Returns the server's total, not the number of items in this packet.
        /// </summary>
        public short GetPackTotalCount()
        {
            return m_packcnt;
        }

    }
}
