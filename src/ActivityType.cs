namespace QuavaVan
{
	/// <summary>
	/// Values are compared as numbers, so keep them stable.
	/// </summary>
	public enum ActivityType
	{
		adrp = 0,
		adrq = 1,
		// The carnival, the later of the two activities (its stages follow the faction battle's).
		CarnivalActivity = adrq,
	} // enum ActivityType
} // namespace QuavaVan
