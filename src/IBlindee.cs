namespace QuavaVan
{
	/// <summary>
	/// Applies with a float, and queries with a bool.
	/// </summary>
	public interface IBlindee
	{
		void __n70b8a1eedb165e0b9517ce29(float p0);
		float __nb733dd90414d2265835f29ce(bool p0);
	} // interface IBlindee
} // namespace QuavaVan
