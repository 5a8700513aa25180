namespace QuavaVan
{
	/// <summary>
	/// Two floats.
	/// </summary>
	public interface IBlinder
	{
		float __nd41ab920863795a707bd1797();
		float __n7991e5727f4e5f4d6d8e679e();
	} // interface IBlinder
} // namespace QuavaVan
