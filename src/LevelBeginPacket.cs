namespace QuavaVan
{
	/// <summary>
	/// Begins one stage of one challenge, with the pets taken along and the gear worn; the reply has
	/// the same command and holds the stage in the order LevelGeneralLogicV2.InitInfo and
	/// InitPlayerAndPetInfo take it.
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

		// The stage, as InitInfo takes it.
		public int levelId;
		public int levelMode;
		public int difficultyLevel;
		public byte[] wavesToMonstersCount = new byte[0];
		public short[] wavesToMonstersIndices = new short[0];
		public byte[] wavesToMonstersTier = new byte[0];
		public short[] summonedMonsterIds = new short[0];
		public byte[] summonedCounts = new byte[0];
		public int eventId;
		public int progress;
		public int effectProfileId;
		public int friendsRefreshChance;
		public bool fiveStarPerformed;
		public short[] bestMonsterIds = new short[0];
		public EncounterData[] missionEncounterData = new EncounterData[0];
		public bool isMissionEncounterData;

		// The player and pet, as InitPlayerAndPetInfo takes them: 8 gear ids (0 the friend costume,
		// 1-3 weapons, 4-6 passives, 7 the support role), 7 levels and grades, the 7 rows of 3 of
		// grade amounts, levels and break-through times (when present), the friend, the pet's id.
		public int playerCharacter;
		public int playerLevel;
		public int[] weaponIds = new int[8];
		public int[] weaponLevels = new int[7];
		public int[] weaponGrades = new int[7];
		public int[,] equipmentIdLevelGrade;
		public int playerSupport;
		public int petId;

		public override void toRPacket(ReadStream stream)
		{
			this.levelId = stream.ReadShort(0);
			this.levelMode = stream.ReadByte(0);
			this.difficultyLevel = stream.ReadByte(0);
			int waves = stream.ReadByte(0);
			this.wavesToMonstersCount = new byte[waves];
			this.wavesToMonstersIndices = new short[waves];
			this.wavesToMonstersTier = new byte[waves];
			for (int i = 0; i < waves; i++)
			{
				this.wavesToMonstersCount[i] = stream.ReadByte(0);
				this.wavesToMonstersIndices[i] = stream.ReadShort(0);
				this.wavesToMonstersTier[i] = stream.ReadByte(0);
			}
			int summons = stream.ReadByte(0);
			this.summonedMonsterIds = new short[summons];
			this.summonedCounts = new byte[summons];
			for (int i = 0; i < summons; i++)
			{
				this.summonedMonsterIds[i] = stream.ReadShort(0);
				this.summonedCounts[i] = stream.ReadByte(0);
			}
			this.eventId = stream.ReadShort(0);
			this.progress = stream.ReadShort(0);
			this.effectProfileId = stream.ReadShort(0);
			this.friendsRefreshChance = stream.ReadShort(0);
			this.fiveStarPerformed = stream.ReadByte(0) != 0;
			this.bestMonsterIds = new short[stream.ReadByte(0)];
			for (int i = 0; i < this.bestMonsterIds.Length; i++)
				this.bestMonsterIds[i] = stream.ReadShort(0);
			this.missionEncounterData = new EncounterData[stream.ReadByte(0)];
			for (int i = 0; i < this.missionEncounterData.Length; i++)
			{
				this.missionEncounterData[i] = new EncounterData();
				this.missionEncounterData[i].Load(stream);
			}
			this.isMissionEncounterData = stream.ReadByte(0) != 0;
			this.playerCharacter = stream.ReadInt(0);
			this.playerLevel = stream.ReadShort(0);
			for (int i = 0; i < 8; i++)
				this.weaponIds[i] = stream.ReadInt(0);
			for (int i = 0; i < 7; i++)
				this.weaponLevels[i] = stream.ReadShort(0);
			for (int i = 0; i < 7; i++)
				this.weaponGrades[i] = stream.ReadShort(0);
			if (stream.ReadByte(0) != 0)
			{
				this.equipmentIdLevelGrade = new int[7, 3];
				for (int i = 0; i < 7; i++)
					for (int j = 0; j < 3; j++)
						this.equipmentIdLevelGrade[i, j] = stream.ReadInt(0);
			}
			this.playerSupport = stream.ReadInt(0);
			this.petId = stream.ReadInt(0);
		}
	}
}
