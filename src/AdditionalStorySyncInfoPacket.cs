/*
 * Reads the server's sync of one additional story's state (command 225); the packet is only
 * received, so writing it throws. toRPacket reads in a fixed order: story type, on flag, end time,
 * points and coins, then a count-prefixed list of levels and a count-prefixed list of taken reward
 * ids. StoryCoin is the only property with a setter.
 */
using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The state of one additional story: whether it is on, its end time, points, coins, each level's
	/// best result and the rewards already taken.
	/// </summary>
	public class AdditionalStorySyncInfoPacket : BaseNormalPacket
	{
		private AdditionalStoryType storyType;

		private byte isActive;

		private int currentEndTime;

		private int totalPoint;

		private int storyCoin;

		private Dictionary<int, AdditionalStoryLevel> levelDict;

		private HashSet<int> gotRewardInfo;

		public AdditionalStorySyncInfoPacket() : base(225)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			// Each read advances the stream, so the order of these reads must match the layout the
			// server sends.
			this.storyType = (AdditionalStoryType)stream.ReadByte((byte)0);
			this.isActive = stream.ReadByte(this.isActive);
			this.currentEndTime = stream.ReadInt(this.currentEndTime);
			this.totalPoint = stream.ReadInt(this.totalPoint);
			this.storyCoin = stream.ReadInt(this.storyCoin);
			short levelNum = stream.ReadShort(0);
			this.levelDict = new Dictionary<int, AdditionalStoryLevel>();
			// A count of zero or below leaves the dictionary empty.
			for (int i = 0; i < levelNum; i++)
			{
				AdditionalStoryLevel level = new AdditionalStoryLevel();
				level.LevelId = stream.ReadShort(0);
				level.Evaluation = stream.ReadByte((byte)0);
				level.TopPoint = stream.ReadInt(0);
				// A repeated LevelId replaces the earlier entry, so the last one read wins.
				this.levelDict[level.LevelId] = level;
			}
			short gotNum = stream.ReadShort(0);
			this.gotRewardInfo = new HashSet<int>();
			// A reward id sent twice is kept once in the set.
			for (int i = 0; i < gotNum; i++)
				this.gotRewardInfo.Add(stream.ReadInt(0));
		}

		public AdditionalStoryType StoryType
		{
			get { return this.storyType; }
		}

		/// <summary>Whether the story is on.</summary>
		public bool aozi
		{
			// Any byte other than 1, such as 0 or 2, counts as off.
			get { return this.isActive == 1; }
		}

		public int CurrentEndTime
		{
			get { return this.currentEndTime; }
		}

		public int TotalPoint
		{
			get { return this.totalPoint; }
		}

		/// <summary>The story's coins; the game lowers them as they are spent.</summary>
		public int StoryCoin
		{
			get { return this.storyCoin; }
			set { this.storyCoin = value; }
		}

		public Dictionary<int, AdditionalStoryLevel> LevelDict
		{
			get { return this.levelDict; }
		}

		public HashSet<int> GottenRewardItems
		{
			get { return this.gotRewardInfo; }
		}
	}
}
