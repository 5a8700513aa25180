namespace QuavaVan
{
	/// <summary>
	/// Picks the level design for the level that LevelGeneralLogicV2 holds, and the level buff of a
	/// level.
	/// </summary>
	public class LevelDesignGlobalScript
	{
		/// <summary>
		/// Community stages (250) are wave designs of the A kind, world boss stages (300, 310) the
		/// world boss design, time attack (500) the time-driven design; every other level plays the
		/// stage data of its level id with the B wave design.
		/// </summary>
		public static BaseLevelDesign GenerateLevelDesign()
		{
			int levelId = LevelGeneralLogicV2.GetCurrentLevelID();
			int levelType = LevelGeneralLogicV2.GetCurrentLevelType();
			int difficulty = LevelGeneralLogicV2.GetCurrentDifficultyLevel();
			SuperDebug.Log(10, "GenerateLevelDesign levelID=" + levelId + "; levelType=" + levelType + "; difficulty=" + difficulty);
			switch (levelType)
			{
			case 250:
				return new LevelDesignV3A(levelId, difficulty);
			case 300:
			case 310:
				return new LevelDesignWorldBoss(levelId, levelType);
			case 500:
				return new LevelDesignTimeDriven(levelId, difficulty);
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
