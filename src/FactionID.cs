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
	} // enum FactionID
} // namespace QuavaVan
