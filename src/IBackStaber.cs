namespace QuavaVan
{
	/// <summary>
	/// A float and a flag.
	/// </summary>
	public interface IBackStaber
	{
		float __nce175b867a1e88f9a5799858();
		bool __nfd43c46a32827174ded67c66();
	} // interface IBackStaber
} // namespace QuavaVan
