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
		// The names callers use: the first kind is a faction's normal level (kept for the
		// Chinese server), the second its special, hard level (kept for the overseas server).
		Normal = yvt,
		Special = yvu,
		Hard = yvu,
		ChineseServer = yvt,
		OverseaServer = yvu,
	} // enum FactionLevelType
} // namespace QuavaVan
