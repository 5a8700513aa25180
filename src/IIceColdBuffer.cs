namespace QuavaVan
{
	/// <summary>
	/// Supplies one int.
	/// </summary>
	public interface IIceColdBuffer
	{
		int __na768f894220cdae2ac798d95();
	} // interface IIceColdBuffer
} // namespace QuavaVan
