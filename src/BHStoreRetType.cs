namespace QuavaVan
{
	/// <summary>
	/// Starts at 1, so a default of 0 matches no member.
	/// </summary>
	public enum BHStoreRetType
	{
		adha = 1,
		adhb = 2,
		adhc = 3,
	} // enum BHStoreRetType
} // namespace QuavaVan
