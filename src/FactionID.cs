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
	} // enum FactionID
} // namespace QuavaVan
