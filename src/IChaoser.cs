namespace QuavaVan
{
	/// <summary>
	/// Two floats.
	/// </summary>
	public interface IChaoser
	{
		float __n128989930f03905ed4506023();
		float __n170f7f9197ab92fa15a0a1ab();
	} // interface IChaoser
} // namespace QuavaVan
