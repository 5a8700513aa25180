using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The state of the deep-sea event: whether it is on, its end time and the next stage's time, the
	/// points, and for each target its progress in each sub stage, and the rewards already taken.
	/// </summary>
	public class SyncDeepSeaReadPacket : BaseNormalPacket
	{
		private byte status;

		private int currentEndTime;

		private int nextStageTime;

		private int curPoint;

		private int maxPoint;

		private int stageNum;

		private Dictionary<int, int[]> progress;

		private HashSet<int> gotRewardInfo;

		public SyncDeepSeaReadPacket() : base(257)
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
			this.nextStageTime = stream.ReadInt(this.nextStageTime);
			this.curPoint = stream.ReadInt(this.curPoint);
			this.maxPoint = stream.ReadInt(this.maxPoint);
			this.stageNum = stream.ReadByte((byte)0);
			short targetNum = stream.ReadShort(0);
			this.progress = new Dictionary<int, int[]>();
			for (int i = 0; i < targetNum; i++)
			{
				int id = stream.ReadInt(0);
				int[] points = new int[this.stageNum];
				for (int j = 0; j < this.stageNum; j++)
					points[j] = stream.ReadInt(0);
				this.progress[id] = points;
			}
			short gotNum = stream.ReadShort(0);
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

		public int NextStageTime
		{
			get { return this.nextStageTime; }
		}

		public int CurPoint
		{
			get { return this.curPoint; }
		}

		public int MaxPoint
		{
			get { return this.maxPoint; }
		}

		public int StageNum
		{
			get { return this.stageNum; }
		}

		public HashSet<int> GotRewardInfo
		{
			get { return this.gotRewardInfo; }
		}

		/// <summary>
		/// The share of MaxPoint that a sub stage's points give, as the level end page passes them (the
		/// sea's points at the level's start) and DeepSeaGeneralLogic.apzh reads them; when none is given,
		/// the points one target reached over all sub stages, 0 for a target the server did not send.
		/// </summary>
		public float afdr(int id, int? subStage)
		{
			int[] points;
			if (this.maxPoint <= 0)
				return 0f;
			if (subStage != null)
				return (float)subStage.Value / (float)this.maxPoint;
			if (!this.progress.TryGetValue(id, out points))
				return 0f;
			int point = 0;
			for (int i = 0; i < points.Length; i++)
				point += points[i];
			return (float)point / (float)this.maxPoint;
		}
	}
}
