namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IBehitRegenee
	{
		float __n4fa6a745891da8c465f62189();
	} // interface IBehitRegenee
} // namespace QuavaVan
