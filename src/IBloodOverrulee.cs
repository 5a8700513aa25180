namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IBloodOverrulee
	{
		float __nd243d708714f4b44c7bcd4db();
	} // interface IBloodOverrulee
} // namespace QuavaVan
