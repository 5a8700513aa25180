namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IBehitSummonee
	{
		float __nf2a8f1265933826335a2594c();
	} // interface IBehitSummonee
} // namespace QuavaVan
