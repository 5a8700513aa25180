/*
 * Decodes the carnival sync (command 288) in a single pass of toRPacket: a status byte, the end
 * time and the points, then three blocks (stage open times, level results, taken reward ids), each
 * preceded by its own count. The properties only hand out what that read stored, and the packet is
 * never sent.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The state of the carnival: whether it is on, its end time, the opening time of each stage, the
	/// points, each level's best result and the rewards already taken.
	/// </summary>
	public class SyncCarnivalReadPacket : BaseNormalPacket
	{
		private byte status;

		private int currentEndTime;

		private int curPoint;

		private int stageNum;

		private int[] stageOpenTimeList;

		private Dictionary<int, AdditionalStoryLevel> levelDict;

		private HashSet<int> gotRewardInfo;

		public SyncCarnivalReadPacket() : base(288)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.status = stream.ReadByte(this.status);
			this.currentEndTime = stream.ReadInt(this.currentEndTime);
			this.curPoint = stream.ReadInt(this.curPoint);
			// The stage count is one byte, so there are at most 255 stages. A count of 3, for
			// example, is followed by exactly 3 open-time ints, and the level block starts after
			// them.
			this.stageNum = stream.ReadByte((byte)0);
			this.stageOpenTimeList = new int[this.stageNum];
			for (int i = 0; i < this.stageNum; i++)
				this.stageOpenTimeList[i] = stream.ReadInt(0);
			// The level and reward counts are shorts, and a zero or negative count skips its loop
			// and leaves an empty collection.
			short levelNum = stream.ReadShort(0);
			this.levelDict = new Dictionary<int, AdditionalStoryLevel>();
			for (int i = 0; i < levelNum; i++)
			{
				AdditionalStoryLevel level = new AdditionalStoryLevel();
				level.LevelId = stream.ReadShort(0);
				level.Evaluation = stream.ReadByte((byte)0);
				level.TopPoint = stream.ReadInt(0);
				// Levels are keyed by their id, so a level sent twice keeps the last record read.
				this.levelDict[level.LevelId] = level;
			}
			short gotNum = stream.ReadShort(0);
			// This is a set, so a reward id sent twice is stored once.
			this.gotRewardInfo = new HashSet<int>();
			for (int i = 0; i < gotNum; i++)
				this.gotRewardInfo.Add(stream.ReadInt(0));
		}

		public byte Status
		{
			get { return this.status; }
		}

		public int CurrentEndTime
		{
			get { return this.currentEndTime; }
		}

		public int CurPoint
		{
			get { return this.curPoint; }
		}

		public int StageNum
		{
			get { return this.stageNum; }
		}

		/// <summary>
		/// These return the collections that toRPacket built, not copies, and they are null before
		/// the packet is read.
		/// </summary>
		public int[] StageOpenTimeList
		{
			get { return this.stageOpenTimeList; }
		}

		public Dictionary<int, AdditionalStoryLevel> LevelDict
		{
			get { return this.levelDict; }
		}

		public HashSet<int> GotRewardInfo
		{
			get { return this.gotRewardInfo; }
		}
	}
}
