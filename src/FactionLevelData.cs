namespace QuavaVan
{
	/// <summary>
	/// A default value equals yvv.
	/// </summary>
	public enum FactionLevelStatus
	{
		yvv = 0,
		yvw = 1,
		yvx = 2,
		yvy = 3,
	} // enum FactionLevelStatus

	public enum FactionLevelType
	{
		yvt = 0,
		yvu = 1,
	} // enum FactionLevelType
} // namespace QuavaVan
