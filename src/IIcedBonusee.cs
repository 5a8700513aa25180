namespace QuavaVan
{
	/// <summary>
	/// A single flag.
	/// </summary>
	public interface IIcedBonusee
	{
		bool __n988af319139bfea146ca2abd();
	} // interface IIcedBonusee
} // namespace QuavaVan
