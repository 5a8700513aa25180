namespace QuavaVan
{
	/// <summary>
	/// A single flag.
	/// </summary>
	public interface IBehitLuree
	{
		bool __n817a8eb3e78d86de4f46ae08();
	} // interface IBehitLuree
} // namespace QuavaVan
