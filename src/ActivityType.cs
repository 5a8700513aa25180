namespace QuavaVan
{
	/// <summary>
	/// Values are compared as numbers, so keep them stable.
	/// </summary>
	public enum ActivityType
	{
		adrp = 0,
		adrq = 1,
	} // enum ActivityType
} // namespace QuavaVan
