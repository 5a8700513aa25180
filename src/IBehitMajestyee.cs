namespace QuavaVan
{
	/// <summary>
	/// A single flag.
	/// </summary>
	public interface IBehitMajestyee
	{
		bool __n7d773ae93d86b415303e01dd();
	} // interface IBehitMajestyee
} // namespace QuavaVan
