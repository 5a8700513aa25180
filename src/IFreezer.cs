namespace QuavaVan
{
	/// <summary>
	/// Two floats.
	/// </summary>
	public interface IFreezer
	{
		float __n39ba007e4f3123afdea23f20();
		float __n60734cbaf376719209137b4a();
	} // interface IFreezer
} // namespace QuavaVan
