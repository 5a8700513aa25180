namespace QuavaVan
{
	/// <summary>
	/// Seven codes from 0 to 6. A default value equals adnj.
	/// </summary>
	public enum EvoPetRetType
	{
		adnj = 0,
		adnk = 1,
		adnl = 2,
		adnm = 3,
		adnn = 4,
		adno = 5,
		adnp = 6,
	} // enum EvoPetRetType
} // namespace QuavaVan
