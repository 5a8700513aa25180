namespace QuavaVan
{
	/// <summary>
	/// Picks the level design for the level that LevelGeneralLogicV2 holds, and the level buff of a
	/// level.
	/// </summary>
	public class LevelDesignGlobalScript
	{
		/// <summary>
		/// By the level types the level's end page and the level manager read: community stages
		/// (250) are wave designs of the A kind, world boss stages (300, 310) the world boss design,
		/// run-run-run (500) its own, the haunted house (700, 701) its A and B designs, carnival
		/// (750) the time-driven design, the faction battle's defence (801, scored by the servant's
		/// final HP) and offence (802, scored by its design); every other level plays the stage data
		/// of its level id with the B wave design. The PvP level (the one the level manager takes for
		/// PvP) is the timed PvP arena, whose round target places the rival.
		/// </summary>
		public static BaseLevelDesign GenerateLevelDesign()
		{
			int levelId = LevelGeneralLogicV2.GetCurrentLevelID();
			int levelType = LevelGeneralLogicV2.GetCurrentLevelType();
			int difficulty = LevelGeneralLogicV2.GetCurrentDifficultyLevel();
			SuperDebug.Log(10, "GenerateLevelDesign levelID=" + levelId + "; levelType=" + levelType + "; difficulty=" + difficulty);
			if (LevelGeneralLogicV2.aqhq())
			{
				return new TestPvPLevel();
			}
			switch (levelType)
			{
			case 250:
				return new LevelDesignV3A(levelId, difficulty);
			case 300:
			case 310:
				return new LevelDesignWorldBoss(levelId, levelType);
			case 500:
				return new LevelDesignRunRunRun(levelId, difficulty);
			case 700:
				return new LevelDesignHauntedHouseA(levelId, difficulty);
			case 701:
				return new LevelDesignHauntedHouseB(levelId, difficulty);
			case 750:
				return new LevelDesignTimeDriven(levelId, difficulty);
			case 801:
				return new LevelDesignFactionDefence(levelId, difficulty);
			case 802:
				return new LevelDesignFactionOffence(levelId, difficulty);
			default:
				return new LevelDesignV3B(levelId, difficulty);
			}
		}

		/// <summary>
		/// No level table with buffs ships, so no level carries a buff: id 0 and ratio 0.
		/// </summary>
		public static int GetLevelBuffID(int levelId, int progress)
		{
			return 0;
		}

		public static float GetLevelBuffRatio(int levelId, int progress)
		{
			return 0f;
		}
	}
}
