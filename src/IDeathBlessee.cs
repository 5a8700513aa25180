namespace QuavaVan
{
	/// <summary>
	/// Takes four floats in a fixed order.
	/// </summary>
	public interface IDeathBlessee
	{
		void __nde02a9e3b3e97b411fae5869(float p0, float p1, float p2, float p3);
	} // interface IDeathBlessee
} // namespace QuavaVan
