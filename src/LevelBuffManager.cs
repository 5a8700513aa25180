namespace QuavaVan
{
	/// <summary>
	/// The level's buff state as the in-level dialogs ask it: whether the level was entered from a
	/// level record, in which case leaving the quit dialog goes back to the pause state instead of
	/// playing on. A level entered the plain way is not.
	/// </summary>
	public class LevelBuffManager
	{
		private readonly bool fromLevelRecord;

		public LevelBuffManager(bool fromLevelRecord)
		{
			this.fromLevelRecord = fromLevelRecord;
		}

		public bool isFromLevelRecord()
		{
			return this.fromLevelRecord;
		}
	}
}
