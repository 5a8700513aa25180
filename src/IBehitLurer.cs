namespace QuavaVan
{
	/// <summary>
	/// A single action with no arguments.
	/// </summary>
	public interface IBehitLurer
	{
		void __n34a6d9e79e0e668b4d0283fa();
	} // interface IBehitLurer
} // namespace QuavaVan
