namespace QuavaVan
{
	/// <summary>
	/// Two floats. The first has the same name as on the receiver side.
	/// </summary>
	public interface IBloodOverruler
	{
		float __nd243d708714f4b44c7bcd4db();
		float __nbe626255b985e345f5d5e023();
	} // interface IBloodOverruler
} // namespace QuavaVan
