namespace QuavaVan
{
	/// <summary>
	/// Names for the level type codes that the level's dialogs compare against.
	/// </summary>
	public class LevelContext
	{
		public static class LevelType
		{
			/// <summary>
			/// The trial battle played before the game's assets are downloaded; its end can lead to
			/// the asset update scene.
			/// </summary>
			public const int CASE_BATTLE_TRIAL = 10;

			/// <summary>
			/// The tutorial's levels (the tutorial flag is on for this type only).
			/// </summary>
			public const int TUTORIAL_PROGRESS = 200;
		}
	}
}
