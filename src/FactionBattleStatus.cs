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
		// The names callers use: no state yet (nothing sent), sign-up, battle, ended.
		EnumTypeNone = yvp,
		NOTSEND = yvp,
		BATTLE_STATUS_INVALID = yvp,
		BATTLE_STATUS_SIGNUP_STARTED = yvq,
		BATTLE_STATUS_BATTLE_STARTED = yvr,
		BATTLE_STATUS_BATTLE_ENDED = yvs,
	} // enum FactionBattleStatus
} // namespace QuavaVan
