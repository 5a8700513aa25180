namespace QuavaVan
{
	/// <summary>
	/// Supplies a float.
	/// </summary>
	public interface IBlackholeTimeCharger
	{
		float __nd7b7af63870551553faf46d2();
	} // interface IBlackholeTimeCharger
} // namespace QuavaVan
