namespace QuavaVan
{
	/// <summary>
	/// Supplies a single float value.
	/// </summary>
	public interface IAttractiver
	{
		float __nd5ed949ae07bd0a886af07b6();
	} // interface IAttractiver
} // namespace QuavaVan
