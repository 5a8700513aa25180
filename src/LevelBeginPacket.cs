namespace QuavaVan
{
	/// <summary>
	/// Begins one stage of one challenge, with the pets taken along and the gear worn; the reply has
	/// the same command.
	/// </summary>
	public class LevelBeginPacket : BaseNormalPacket
	{
		private short challengeID;

		private short stageID;

		private byte isChallengeLevel;

		private int[] petIDs;

		private byte currentGear;

		public LevelBeginPacket() : base(65)
		{
		}

		public LevelBeginPacket(short challengeID, short stageID, byte isChallengeLevel, int[] petIDs, byte currentGear) : base(65)
		{
			this.challengeID = challengeID;
			this.stageID = stageID;
			this.isChallengeLevel = isChallengeLevel;
			this.petIDs = petIDs;
			this.currentGear = currentGear;
		}

		/// <summary>The tutorial level is begun with the story progress in the list's place.</summary>
		public LevelBeginPacket(short challengeID, short stageID, byte isChallengeLevel, int storyProgress, byte currentGear) : this(challengeID, stageID, isChallengeLevel, new int[] { storyProgress }, currentGear)
		{
		}

		public override void toSPacket(WriteStream stream)
		{
			stream.WriteShort(this.challengeID);
			stream.WriteShort(this.stageID);
			stream.WriteByte(this.isChallengeLevel);
			stream.WriteShort((short)this.petIDs.Length);
			for (int i = 0; i < this.petIDs.Length; i++)
				stream.WriteInt(this.petIDs[i]);
			stream.WriteByte(this.currentGear);
		}

		public override void toRPacket(ReadStream stream)
		{
		}
	}
}
