namespace QuavaVan
{
	/// <summary>
	/// Four states from 0 to 3.
	/// </summary>
	public enum FactionBattleStatus
	{
		yvp = 0,
		yvq = 1,
		yvr = 2,
		yvs = 3,
	} // enum FactionBattleStatus
} // namespace QuavaVan
