namespace QuavaVan
{
	/// <summary>
	/// Three members from 0 to 2. A default value equals yvm.
	/// </summary>
	public enum FactionID
	{
		yvm = 0,
		yvn = 1,
		yvo = 2,
		// The names callers use: no faction, then the player's own and the other side.
		FactionNone = yvm,
		FRIENDLY = yvn,
		ENEMY = yvo,
		FactionMonstadt = yvn,
		FactionLiyue = yvo,
		NONE = yvm,
		FACTION_ID_NONE = yvm,
		WHITE = yvn,
		White = yvn,
		FACTION_ID_WHITE = yvn,
		Shine_Sea = yvn,
		BLACK = yvo,
		Black = yvo,
		FACTION_ID_BLACK = yvo,
		Dream_Star = yvo,
	} // enum FactionID
} // namespace QuavaVan
